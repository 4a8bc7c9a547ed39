/*
 * Holds the player character's stats and combat behaviour. Base values sit in attr and additive
 * bonuses in bufferAttr, and most stat properties sum the two, while Armor sums equipped items
 * plus attr. Incoming normal damage passes flat resist, the LikeStone reduction, armour
 * absorption, HP loss and a death check, and fires the inherited Before/After hooks around it.
 * Outgoing attacks branch on attackType. Floating messages are queued and released by Update at
 * most one per 0.3 seconds. Set must run first because it creates bufferAttr and the skill
 * controller, and passive levels are read from DataController.PassiveList by index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏主角也是一个游戏角色，主角有重生机制，继承自游戏角色
/// </summary>
public class Player : ICharacter {
    protected GameFacade facade;

    private PlayerAttr attr;
    /// <summary>
    /// Recreated empty by every Set. Dress, Undress and the Plus/Minus methods adjust it, leaving
    /// attr as the base values.
    /// </summary>
    private PlayerAttr bufferAttr;//腰装备增加数值

    public PlayerSkillItem[] skills;
    EquipSkillController skillController;
    public AttackType attackType;
    public List<KnapsackItem> equipList = new List<KnapsackItem>();

    /// <summary>
    /// Holds pending ShowMessage commands until Update plays them one at a time.
    /// </summary>
    Queue<ICommand> MessageList = new Queue<ICommand>();


    public GameFacade Facade { set { this.facade = value; } }
    //击杀的怪物的数量
    public int KillNum
    {
        get { return attr.KillNum; }
        private set { attr.KillNum = value; }
    }
    public int bossNum
    {
        get { return attr.bossNum; }
        private set { attr.bossNum = value; }
    }
    public int eliteNum
    {
        get { return attr.eliteNum; }
        private set { attr.eliteNum = value; }
    }
    

    //获得主角脸图标
    public override Sprite faceNormal
    {
        get { return attr.Icon; }
    }

    public int ID
    {
        get { return attr.ID; }
    }

    protected Sprite IdelSprite;
    public virtual Sprite faceIdel
    {
        get
        {
            return IdelSprite;
        }
    }

    protected Sprite TakeDamageSprite;
    public virtual Sprite faceTakeDamage
    {
        get
        {
            return TakeDamageSprite;
        }
    }


    //是否是投掷类武器
    public bool Remote
    {
        get
        {
            foreach (KnapsackItem item in equipList)
            {
                if (item.Remote == true) return true;
            }
            return false;
        }
    }

    //玩家攻击力
    public override int ATK
    {
        get {
            if (Armor > 0)
            {
                // While any armour remains, skills[4].GetValue is added, so skills must have at
                // least five entries.
                return attr.Attack + bufferAttr.Attack + skills[4].GetValue;
            }
            return attr.Attack + bufferAttr.Attack; 
        }
    }
    public override int HP
    {
        get { return attr.HP; }
    }
    public override int HPMAX
    {
        get { return attr.HPMax + bufferAttr.HPMax; }
    }
    public override Vector3 Pos
    {
        get { return facade.playerPoint; }
    }

    public int MeatCount
    {
        get {
            return attr.Meat;
        }
        set
        {
            attr.Meat = value;
            // Clamped to 0..5, e.g. assigning 7 stores 5 and assigning -1 stores 0.
            attr.Meat = Mathf.Clamp(attr.Meat, 0, 5);
        }
    }

    //当前护甲值
    public int Armor
    {
        get
        {
            // Equipped item armour is counted live from the items themselves, which OperationArmor
            // and MinusArmor drain in list order before the base armour.
            int armor = 0;
            foreach (KnapsackItem item in equipList)
            {
                armor += item.Armor;
            }
            armor += attr.Armor;
            return armor; 
        }
    }

    /// <summary>
    /// 玩家闪避值
    /// </summary>
    public override int Dodge
    {
        get
        {
            return attr.Dodge + bufferAttr.Dodge;
        }
    }
    public int Crit
    {
        get
        {
            return attr.Crit + bufferAttr.Crit;
        }
    }

    public bool Relived
    {
        get { return attr.relived; }
        set { attr.relived = value; }
    }

    /// <summary>
    /// 设置玩家数据
    /// </summary>
    public virtual void Set(PlayerAttr attr, bool isInit)
    {

        this.attr = attr;
        bufferAttr = new PlayerAttr();
        if(isInit)
        {
            // Passive 0 is a percentage of HPMax with integer division. E.g. an effect of 20 on
            // HPMax 50 gives 10, raising both HPMax and HP by 10. Passives 1 and 5 add flat dodge
            // and armour, and all of this mutates the passed attr itself.
            int add = DataController.PassiveList[0].GetEffectValue*attr.HPMax/100;
            attr.HPMax += add;
            attr.HP += add;
            attr.Dodge += DataController.PassiveList[1].GetEffectValue;
            attr.Armor += DataController.PassiveList[5].GetEffectValue;
        }
        skillController = new EquipSkillController(this);
    }

    /// <summary>
    /// 穿装备
    /// </summary>
    public void Dress(KnapsackItem item)
    {
        // Only ATK, Crit and Dodge are copied into bufferAttr. Armour is not copied because Armor
        // reads each equipped item directly.
        bufferAttr.Attack += item.ATK;
        bufferAttr.Crit += item.Crit;
        bufferAttr.Dodge += item.Dodge;
        equipList.Add(item);
        facade.ShowPlayerAttr();
        // A Magic item switches the player to magic attacks. A Normal item leaves the current type
        // unchanged.
        switch (item.attackType)
        {
            case AttackType.Magic:
                attackType = AttackType.Magic;
                break;
            case AttackType.Normal:

                break;
            default:
                break;
        }
        skillController.EquipSkill(item.Skills,true);
    }

    public void Undress(KnapsackItem item)
    {

        if (equipList.Contains(item)==false)
        {
            Debug.LogError("装备并没有穿带所以无法脱下：" + item.Name);
            return;
        }
        bufferAttr.Attack -= item.ATK;
        bufferAttr.Crit -= item.Crit;
        bufferAttr.Dodge -= item.Dodge;
        equipList.Remove(item);
        facade.ShowPlayerAttr();
        // On removing a Magic item, the player stays Magic if another equipped item is Magic,
        // otherwise reverts to Normal. Either way the removed item's skills are unequipped exactly
        // once.
        switch (item.attackType)
        {
            case AttackType.Magic:
                foreach (KnapsackItem knapItem in equipList)
                {
                    if (knapItem.attackType == AttackType.Magic)
                    {
                        attackType = AttackType.Magic;
                        skillController.EquipSkill(item.Skills,false);
                        return;
                    }
                }
                attackType = AttackType.Normal;
                break;
            case AttackType.Normal:

                break;
            default:
                break;
        }

        skillController.EquipSkill(item.Skills,false);
    }


    /// <summary>
    /// 获得主角属性数据
    /// </summary>
    public PlayerAttr GetSourceAttr()
    {
        return attr;
    }

    /// <summary>
    /// 显示消息
    /// </summary>
    public override void ShowMessage(string msg)
    {
        // Queued rather than shown immediately, so a burst of damage numbers appears spaced out by
        // Update.
        ICommand command = new ShowMessageCommand(msg, Color.white,true);
        MessageList.Enqueue(command);
    }

    public override void ShowIdelAnim()
    {
        GameFacade.Instance.ShowFace(faceIdel);
    }


    float damageTimer;
    public override void Update()
    {
        base.Update();

        // After a message plays, the timer blocks the queue for 0.3 seconds. E.g. three queued
        // hits appear at 0, 0.3 and 0.6 seconds.
        if (damageTimer > 0)
        {
            damageTimer -= Time.deltaTime;
        }
        else if (MessageList.Count > 0)
        {
            MessageList.Dequeue().Play();
            damageTimer = 0.3f;
        }
    }

    public override void Attack(ICharacter target)
    {
        // The BeforeAttck and AfterAttack hooks run around both attack branches.
        if (BeforeAttck != null)
        {
            BeforeAttck(this ,target);
        }

        switch (attackType)
        {
            case AttackType.Normal:
                NormalAttack(this, target);
                break;
            case AttackType.Magic:
                // The target is cast to IEnemy and takes ATK as magic damage, with no crit, dodge
                // or wounded bonus.
                MagicAttck(target as IEnemy, ATK);
                break;
            default:
                break;
        }

        if (AfterAttack != null)
        {
            AfterAttack(this, target);
        }        
    }

    bool isFightInstinct;
    public override void NormalAttack(ICharacter self, ICharacter target)
    {
        int value = ATK;
        //技能提升

        if(target.HP < target.HPMAX)
        {
            // skills[2].GetValue is a fraction applied only to a wounded target. E.g. ATK 10 and
            // 0.5 gives value 15.
            value += Mathf.RoundToInt(value * skills[2].GetValue);
        }

        // A primed fight instinct doubles the value, skips crit and dodge rolls entirely, and
        // clears itself after one hit.
        if (isFightInstinct)
        {
            target.TakeNormalDamage(this, value * 2);
            OnHitCallBack();
            isFightInstinct = false;
            return;
        }


        //检测暴击
        if (Crit > 0)
        {
            // The crit roll adds another plain ATK, not the boosted value. E.g. ATK 10 with the
            // wounded bonus at 15 becomes 25 on a crit.
            int ran = UnityEngine.Random.Range(0, 99);
            if (ran < Crit)
            {
                value += ATK;
            }
        }

        // This assumes the target is an IEnemy. A dizzy enemy never dodges, and otherwise a roll
        // of 0..99 below the target's Dodge makes the attack miss with no damage or on-hit
        // effects.
        IEnemy meleeEnemy = target as IEnemy;
        //闪避检测
        if (meleeEnemy.isDizziness ==false && target.Dodge > 0)
        {
            int random = UnityEngine.Random.Range(0, 100);
            if (random < target.Dodge)
            {
                target.ShowMessage(LocalizationManager.Instance.GetValue("Dodge"));
                GameFacade.Instance.PlaySound("攻击未命中");
                return;
            }
        }
        // Int Range(1, 4) picks one of three attack sound variants, 1 to 3.
        int ra = UnityEngine.Random.Range(1, 4);
        GameFacade. Instance.PlaySound("攻击"+ra);
        target.TakeNormalDamage(this, value);
        OnHitCallBack();
    }

    public void MagicAttck(IEnemy enemy, int damage)
    {
        enemy.TakeMagicDamage(damage);
    }

    public bool LikeStone;
    /// <summary>
    /// Passing true always sets the flag. Passing false clears it only if no equipped item still
    /// lists a LikeStone skill.
    /// </summary>
    public void SetLikeStone(bool LikeStone)
    {
        if( LikeStone )
        {
            this.LikeStone = LikeStone;
        }
        else
        {
            foreach (KnapsackItem item in equipList)
            {
                if (item.Skills == null || item.Skills.Length == 0)
                {
                    continue;
                }
                foreach (string skillName in item.Skills)
                {
                    if (skillName == "LikeStone")
                    {
                        this.LikeStone = true;
                        return;
                    }
                }
            }
            this.LikeStone = false;
        }
    }



    public int NoamalResistNumber;
    public override void TakeNormalDamage(ICharacter target, int damage)
    {
        if (BeforeTakeDamage != null)
        {
            BeforeTakeDamage(this, target);
        }
        //防御生效
        if (NoamalResistNumber >0)
        {
            // Flat resist applies before the LikeStone cut. E.g. 10 damage with resist 3 gives 7,
            // then LikeStone gives RoundToInt(4.9) = 5.
            damage -= NoamalResistNumber;
            if (damage < 0)
            {
                damage = 0;
            }
        }

        if(LikeStone)
        {
            damage = Mathf.RoundToInt(damage * 0.7f);
        }

        // The shown number is taken before armour absorbs anything, so it can exceed the HP
        // actually lost.
        ShowMessage(damage+string.Empty);


        if (Armor > 0)
        {
            // OperationArmor returns whatever the armour could not absorb, and only that leftover
            // reaches HP.
            damage = OperationArmor(damage);

            facade.ShockAttrText(3);
        }
        
        if (damage > 0)
        {
            MinusHP(damage);
            facade.ShockAttrText(2);
        }
        
        facade.ShowPlayerAttr();
        if (attr.HP <= 0)
        {
            // On death the method returns before the AfterTakeDamage hooks run.
            Dead();
            return;
        }
        else
        {
            facade.GetAnim(AnimType.KnifeLight, facade.playerPoint);
            facade.ShowFace(faceTakeDamage);
            // The red mask appears once HP is at most 10 after the hit.
            if (HP <= 10)
            {
                GameFacade.Instance.ShowRedMask();
            }
        }

        if(AfterTakeDamage !=null)
        {
            AfterTakeDamage(this, target);
        }
    }


    public int MagicResistNumber;
    public override void TakeMagicDamage(int damage)
    {
        if (MagicResistNumber > 0)
        {
            damage -= MagicResistNumber;
            if (damage < 0)
            {
                damage = 0;
            }
        }
        ShowMessage(damage + string.Empty);
        MinusHP(damage);

        if(attr.HP <=0)
        {
            Dead();
        }
        else
        {
            facade.ShowPlayerAttr();
        }
    }

    public void TakeTrapDamage(int damage)
    {
        // Uses the magic resist like TakeMagicDamage, but shows no damage message.
        if (MagicResistNumber > 0)
        {
            damage -= MagicResistNumber;
            if (damage < 0)
            {
                damage = 0;
            }
        }
        MinusHP(damage);
        if (attr.HP <= 0)
        {
            Dead();
        }
        else
        {
            facade.ShowPlayerAttr();
        }
    }

    public override void Dead()
    {
        // A BeforeDead handler returning false cancels the death. With several subscribers, a
        // multicast delegate yields only the last handler's result.
        if (BeforeDead != null && BeforeDead(this) == false)
        {
            return;
        }
        facade.PlayerDead();
    }

    public override void OnPlayerAction()
    {
        base.OnPlayerAction();
        facade.ShowPlayerAttr();
    }

    public void GetHeart()
    { 
        RecoveryHPNoMessage(7);
        facade.ShowPlayerAttr();
    }

    public event Action<Player> OnEnterNextStageEvent;
    public void OnEnterNextStage()
    {
        facade.CDSkill2();
        if(OnEnterNextStageEvent!=null)
        {
            OnEnterNextStageEvent(this);
        }
    }

    protected PassiveItem FightInstinct;
    protected PassiveItem VampirePassive;
    public override void OnEnemyDead(IEnemy deadEnemy)
    {
        base.OnEnemyDead(deadEnemy);

        KillNum++;
        if(deadEnemy.type == EnemyType.Elite)
        {
            eliteNum++;
        }
        if (deadEnemy.type == EnemyType.Boss)
        {
            bossNum++;
        }
        // Cached lazily from PassiveList index 3.
        if (FightInstinct == null)
        {
            FightInstinct = DataController.PassiveList[3];
        }
        if (FightInstinct.Level!= 0)
        {
            // E.g. with an effect value of 5, every fifth kill primes the next normal attack to
            // deal double damage.
            if (KillNum % FightInstinct.GetEffectValue == 0)
            {
                isFightInstinct = true;
            }
        }
    }

    protected override void OnHitCallBack()
    {
        base.OnHitCallBack();

        if (VampirePassive == null)
        {
            VampirePassive = DataController.PassiveList[2];
        }

        if (VampirePassive.Level == 0) return;

        //被动技能检测
        float p = UnityEngine.Random.Range(0f, 1f);
        // The chance is Level times 0.2. E.g. level 3 heals 1 HP on 60% of hits, and level 5 or
        // above always heals.
        if (p < VampirePassive.Level * 0.2f)
        {
            RecoveryHP(1);
        }
    }

    /// <summary>
    /// Drains armour from equipped items in list order, then from base armour, and returns the
    /// unabsorbed rest. E.g. items with 3 and 4 and base 5 against 10: both items reach 0 leaving
    /// 3, base drops to 2, and 0 is returned.
    /// </summary>
    int OperationArmor(int num)
    {
        foreach (KnapsackItem item in equipList)
        {
            if (item.Armor <= 0)
            {
                continue;
            }
            if (item.Armor>= num)
            {
                item.Armor -= num;
                return 0;
            }
            else
            {
                num -= item.Armor;
                item.Armor = 0;
            } 
        }

        if(attr.Armor == 0)
        {
            return num;
        }
        if (attr.Armor > num)
        {
            attr.Armor -= num;
            return 0;
        }
        else
        {
            num -= attr.Armor;
            attr.Armor = 0;
            return num;
        }
    }

    public void CleanBuff(bool all)
    {
        // Buffs are collected first and removed in a second loop, so the indexed loop over
        // buffList finishes before any removal. Passing true removes every buff, false only
        // negative ones.
        List<IBuff> buffs = new List<IBuff>();
        for (int i = 0; i < buffList.Count; i++)
        {
            if (all == true)
            {
                buffs.Add(buffList[i]);
                continue;
            }
            if (buffList[i].Negativ)
            {
                buffs.Add(buffList[i]);
            }
        }
        foreach (IBuff item in buffs)
        {
            item.RemoveBuff();
        }
    }

    public event Action<IEnemy> OnEnemyEnterEvent;
    public void OnEnemyEnter(IEnemy enemy)
    {
        if(OnEnemyEnterEvent!=null)
        {
            OnEnemyEnterEvent(enemy);
        }
    }

    public override void UpdateShow()
    {
        facade.ShowPlayerAttr();
    }

    //改变源数值
    public void PlusSourceAttack(int num)
    {
        // Changes the base value, unlike PlusAttack, which only touches bufferAttr.
        attr.Attack += num;
    }
    public void PlusSourceMaxHP(int num)
    {
        attr.HPMax += num;
        attr.HP += num;
    }
    public override void PlusAttack(int num = 1)
    {
        bufferAttr.Attack += num;
    }
    public override void MinusAttack(int num = 1)
    {
        bufferAttr.Attack -= num;
    }

    public override void PlusMaxHP(int num)
    {
        // Current HP is scaled by the new-to-old maximum ratio. E.g. HP 20 of 40 plus 10 gives a
        // ratio of 1.25 and HP 25, then it is capped at the new HPMAX.
        float value = (float)(num + HPMAX) / HPMAX;
        attr.HP = Mathf.CeilToInt(HP * value);
        bufferAttr.HPMax += num;

        if (attr.HP > HPMAX)
        {
            attr.HP = HPMAX;
        }
    }
    public override void MinusMaxHP(int num)
    {
        // The ratio is taken before the maximum drops. E.g. HP 30 of 40 minus 10 gives 0.75, and
        // CeilToInt(22.5) = 23. HP is floored at 1, so this never kills.
        float value = (float)(HPMAX - num) / HPMAX;
        bufferAttr.HPMax -= num;
        if(attr.HPMax<1)
        {
            attr.HPMax = 1;
        }
        attr.HP = Mathf.CeilToInt(HP * value);
        if(attr.HP <1)
        {
            attr.HP = 1;
        }
    }
    public override void RecoveryHP(int num)
    {
        // Zero is rejected both before and after the hooks, since BeforeRecoveryHP can change num
        // by ref.
        if (num == 0) return;
        if (BeforeRecoveryHP != null)
        {
            BeforeRecoveryHP(ref num, this);
        }
        if (num == 0) return;
        attr.HP += num;
        if (attr.HP > HPMAX)
        {
            attr.HP = HPMAX;
        }
        ShowMessage("+" + num);

        facade.ShowPlayerAttr();
    }

    /// <summary>
    /// Unlike RecoveryHP, there is no zero check and no floating message.
    /// </summary>
    public void RecoveryHPNoMessage(int num)
    {
        if (BeforeRecoveryHP != null)
        {
            BeforeRecoveryHP(ref num, this);
        }
        attr.HP += num;
        if (attr.HP > HPMAX)
        {
            attr.HP = HPMAX;
        }
        facade.ShowPlayerAttr();
    }

    public event Action<Player> AfterMinusHP;
    public override void MinusHP(int num)
    {
        // No clamping or death check here. Callers compare attr.HP against 0 afterwards.
        attr.HP -= num;

        if (AfterMinusHP != null)
        {
            AfterMinusHP(this);
        }
    }
    public override void PlusArmor(int num)
    {
        attr.Armor += num;
    }
    public override void MinusArmor(int num)
    {
        // Drains armour in the same order as OperationArmor, but any amount beyond the total
        // armour is discarded.
        foreach (KnapsackItem item in equipList)
        {
            if (item.Armor <= 0)
            {
                continue;
            }
            if (item.Armor >= num)
            {
                item.Armor -= num;
                return;
            }
            else
            {
                num -= item.Armor;
                item.Armor = 0;
            }
            
        }

        if (attr.Armor == 0)
        {
            return;
        }
        if (attr.Armor > num)
        {
            attr.Armor -= num;
        }
        else
        {
            num -= attr.Armor;
            attr.Armor = 0;
        }
    }
    public override void MinusDodge(int num)
    {
        bufferAttr.Dodge -= num;
    }
    public override void PlusDodge(int num)
    {
        bufferAttr.Dodge += num;
    }

    public override void PlusCrit(int num)
    {
        bufferAttr.Crit += num;
    }

    public override void MinusCrit(int num)
    {
        bufferAttr.Crit -= num;
    }

    public override void ShowButt(IBuff buff)
    {
        // Also places the buff's icon in the player's buff grid.
        base.ShowButt(buff);
        //给主角添加BUFF
        facade.GetBuffUI(buff, facade.buffGird);
    }
    public override void RemoveBuff(IBuff buff)
    {
        base.RemoveBuff(buff);
    }
}
