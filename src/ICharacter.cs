/*
 * The base of every fighter, player and enemy alike. Subclasses supply stats, position, messages,
 * damage and death, while the shared code runs normal attacks and buffs. Hook fields let other
 * code step into attacks, damage, death and healing. Buffs add themselves to buffList through
 * PutBuff, and each player action updates every buff once. Stat changers such as PlusAttack do
 * nothing unless overridden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏角色，主角和敌人都继承自它
/// </summary>
public abstract class ICharacter
{
    /// <summary>
    /// The ref parameter lets a handler change the amount about to be healed.
    /// </summary>
    public delegate void RecoveryHPHandler(ref int num, ICharacter character);

    public Action<ICharacter, ICharacter> BeforeAttck;
    public Action<ICharacter, ICharacter> AfterAttack;
    public Action<ICharacter, ICharacter> BeforeTakeDamage;
    public Action<ICharacter, ICharacter> AfterTakeDamage;
    //返回false时不死亡
    public Func<ICharacter, bool> BeforeDead;
    public RecoveryHPHandler BeforeRecoveryHP;

    public List<IBuff> buffList = new List<IBuff>();

    public abstract Sprite faceNormal { get; }
    public abstract int ATK { get; }
    public abstract int HP { get; }
    public abstract int HPMAX { get; }
    public abstract int Dodge { get; }
    public abstract Vector3 Pos { get; }

    public abstract void ShowMessage(string msg);
    public abstract void Attack(ICharacter target);
    public abstract void TakeNormalDamage(ICharacter target, int damage);
    public abstract void TakeMagicDamage(int damage);
    public abstract void MinusHP(int num);
    public abstract void Dead();

    public virtual void Update() { }
    public virtual void ShowIdelAnim() { }
    public virtual void UpdateShow() { }
    public virtual void OnEnemyDead(IEnemy deadEnemy) { }
    protected virtual void OnHitCallBack() { }

    /// <summary>
    /// 普通攻击：目标闪避，否则受到攻击力的伤害
    /// </summary>
    public virtual void NormalAttack(ICharacter self, ICharacter target)
    {
        // Dodge is a percentage: Range(0, 100) rolls 0 to 99, so Dodge 30 avoids the hit on rolls
        // 0 to 29, 30 times in 100, and Dodge 0 or less never rolls.
        if (target.Dodge > 0 && UnityEngine.Random.Range(0, 100) < target.Dodge)
        {
            target.ShowMessage(LocalizationManager.Instance.GetValue("Dodge"));
            return;
        }
        // The attacker's full ATK is passed on, and the target's TakeNormalDamage decides how much
        // is actually lost.
        target.TakeNormalDamage(self, self.ATK);
    }

    public void PutBuff(IBuff buff)
    {
        buff.OnGetBuff();
    }

    public virtual void ShowButt(IBuff buff) { }

    public virtual void RemoveBuff(IBuff buff)
    {
        buffList.Remove(buff);
    }

    //过了一回合
    public virtual void OnPlayerAction()
    {
        // Loops over a copy because UpdateBuff can remove a buff from buffList during the loop.
        foreach (IBuff buff in buffList.ToArray())
        {
            buff.UpdateBuff();
        }
    }

    public virtual void PlusAttack(int num = 1) { }
    public virtual void MinusAttack(int num = 1) { }
    public virtual void PlusMaxHP(int num) { }
    public virtual void MinusMaxHP(int num) { }
    public virtual void RecoveryHP(int num) { }
    public virtual void PlusArmor(int num) { }
    public virtual void MinusArmor(int num) { }
    public virtual void PlusDodge(int num) { }
    public virtual void MinusDodge(int num) { }
    public virtual void PlusCrit(int num) { }
    public virtual void MinusCrit(int num) { }
}
