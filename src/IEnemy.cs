/*
 * An enemy whose stats all come from its EnemyAttr and whose position is its tile's. Normal damage
 * fires BeforeTakeDamage, shows the number, takes HP, then fires AfterTakeDamage, while magic
 * damage and skills skip both hooks. When HP falls to 0 or below, Dead runs unless a BeforeDead
 * handler returns false; otherwise the tile is hidden and emptied and the player is told.
 */
using UnityEngine;

/// <summary>
/// 敌人：由敌人数据生成，站在地块上
/// </summary>
public abstract class IEnemy : ICharacter
{
    /// <summary>
    /// Damage is written into this object's HP itself, so anyone else holding the same EnemyAttr
    /// sees it too.
    /// </summary>
    protected EnemyAttr attr;
    public GroundItem ground;
    public bool isDizziness;

    protected IEnemy(EnemyAttr attr)
    {
        this.attr = attr;
    }

    public EnemyType type
    {
        get { return attr.type; }
    }
    public override Sprite faceNormal
    {
        get { return attr.Icon; }
    }
    public override int ATK
    {
        get { return attr.Attack; }
    }
    public override int HP
    {
        get { return attr.HP; }
    }
    public override int HPMAX
    {
        get { return attr.HPMax; }
    }
    public override int Dodge
    {
        get { return attr.Dodge; }
    }
    public override Vector3 Pos
    {
        get { return ground.transform.position; }
    }

    public override void ShowMessage(string msg)
    {
        new ShowMessageCommand(attr.Name + " " + msg, MySimpleColor.Damage, false).Play();
    }

    public void TakeSkill(int damage, string skillName)
    {
        ShowMessage(skillName + " " + damage);
        MinusHP(damage);
    }

    public override void TakeNormalDamage(ICharacter target, int damage)
    {
        if (BeforeTakeDamage != null)
        {
            BeforeTakeDamage(this, target);
        }
        ShowMessage(damage + string.Empty);
        MinusHP(damage);
        if (AfterTakeDamage != null)
        {
            AfterTakeDamage(this, target);
        }
    }

    public override void TakeMagicDamage(int damage)
    {
        ShowMessage(damage + string.Empty);
        MinusHP(damage);
    }

    public override void MinusHP(int num)
    {
        attr.HP -= num;
        // With HP 2 and damage 5, HP becomes -3 and Dead runs; if death was refused, every later
        // hit calls Dead again.
        if (attr.HP <= 0)
        {
            Dead();
        }
    }

    //离开地块，告诉主角
    public override void Dead()
    {
        if (BeforeDead != null && BeforeDead(this) == false)
        {
            return;
        }
        ground.Vessel.gameObject.SetActive(false);
        ground.Vessel = null;
        GameFacade.Instance.player.OnEnemyDead(this);
    }
}
