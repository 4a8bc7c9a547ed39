/*
 * xUnit tests that drive the game through Program.StartGame and Program.Command, as the console
 * host does, then check attributes, damage, items, skills, buffs, floors and frame output. Each
 * test gets a fresh game, with the cat's crit and dodge set to zero so that its damage numbers are
 * fixed. Tests run one at a time because the game keeps shared static state: GameFacade.Instance,
 * DataController's tables and passive list, PlayerPrefs and the console output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game as the example host does; the data is loaded once per process.
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own game from this
    /// initializer.
    /// </summary>
    GameFacade facade = Program.StartGame();
    Player cat;

    public GameTests()
    {
        cat = facade.player;
        // With no crit or dodge on the cat, its hits deal plain ATK, 2 at the start, which the
        // asserted numbers rely on.
        cat.GetSourceAttr().Crit = 0;
        cat.GetSourceAttr().Dodge = 0;
    }

    static IEnemy EnemyOn(GroundItem ground)
    {
        return ground.Vessel.GetComponent<EnemyGrid>().enemy;
    }

    //有敌人且敌人不闪避的地块
    GroundItem EnemyTile()
    {
        // Cast walks the grid as [0,0], [0,1] and so on; an enemy with Dodge 0 does not evade, so
        // hits on it always land.
        return facade.grounds.Cast<GroundItem>().First(ground => !ground.Emtpy && EnemyOn(ground).Dodge == 0);
    }

    static void Click(GroundItem ground)
    {
        ground.gameObject.SendMessage("OnMouseDown");
    }

    void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Command(facade, command);
    }

    [Fact]
    public void DataTablesAreLoadedAndLookedUp()
    {
        Assert.Equal(1, DataController.PlayerDictCount);
        Assert.Equal(EnemyType.Boss, DataController.GetEnemyAttrByID(5).type);
        Assert.All(DataController.GetEnemyAttrByRandom(StageName.Dungeon, 1, 5, true), attr => Assert.Equal(3, attr.ID));
        Assert.All(DataController.GetEnemyAttrByRandom(StageName.Dungeon, 1, 5, false), attr => Assert.Contains(attr.ID, new[] { 1, 2 }));
        KnapsackItem item = DataController.GetItemByID(202);
        Assert.NotSame(item, DataController.GetItemByID(202));
        Assert.Equal("皮甲", item.sprite.name);
        Assert.Equal(3, item.Armor);
        Assert.InRange(DataController.GetRandomTriggerItem().ID, 5001, 5017);
        Assert.Equal("闪避", LocalizationManager.Instance.GetValue("Dodge"));
    }

    [Fact]
    public void PassiveLevelsAreRestoredAtTheNextStart()
    {
        try
        {
            Run("passive 0 1", "passive 1 2", "passive 5 1", "save");
            Player newCat = Program.StartGame().player;
            // The new game reads the saved levels: passives 0, 1 and 5 show up as 22 max HP, 15
            // dodge and 2 armour.
            Assert.Equal(22, newCat.HPMAX);
            Assert.Equal(15, newCat.Dodge);
            Assert.Equal(2, newCat.Armor);
            //存档来自被动较少的数据
            PlayerPrefs.SetString("PassiveLevelJson", "{\"ListInfo\":[1]}");
            Assert.Equal(22, Program.StartGame().player.HPMAX);
        }
        finally
        {
            // The levels are reset and saved even when the test fails, so the file left behind
            // holds zero levels for later runs.
            Run("passive 0 0", "passive 1 0", "passive 5 0", "save");
        }
    }

    [Fact]
    public void ClickOpensThenAttacksAndTheEnemyStrikesBack()
    {
        GroundItem ground = EnemyTile();
        IEnemy enemy = EnemyOn(ground);
        Click(ground);
        Assert.Equal(GroundState.Normal, ground.State);
        Assert.Equal(enemy.HPMAX, enemy.HP);
        Click(ground);
        // The second click attacks for the cat's ATK of 2 and takes the enemy's full ATK back from
        // 20 HP.
        Assert.Equal(enemy.HPMAX - 2, enemy.HP);
        Assert.Equal(20 - enemy.ATK, cat.HP);
        cat.PlusDodge(100);
        enemy.Attack(cat);
        Assert.Equal(20 - enemy.ATK, cat.HP);
        cat.PlusCrit(100);
        Click(ground);
        // With 100 crit, one hit takes 4, twice the ATK, which brings the total to 6 and kills the
        // enemy.
        Assert.Equal(enemy.HPMAX - 6, enemy.HP);
        Assert.True(ground.Emtpy);
        Assert.Equal(1, cat.KillNum);
    }

    [Fact]
    public void DeadEnemiesAreCountedAndAClearedFloorLeadsToTheNext()
    {
        DataController.PassiveList[3].Level = 1;
        try
        {
            cat.GetSourceAttr().KillNum = 1;
            foreach (GroundItem ground in facade.grounds) if (!ground.Emtpy) EnemyOn(ground).TakeMagicDamage(100);
            Assert.Equal(5, cat.KillNum);
            Assert.All(facade.grounds.Cast<GroundItem>(), ground => Assert.True(ground.Emtpy));
            // Any click runs the end-of-floor check; here it lands on an empty tile.
            Click(facade.grounds[0, 0]);
            Assert.Equal(2, facade.floor);
            GroundItem next = EnemyTile();
            IEnemy enemy = EnemyOn(next);
            Click(next);
            Click(next);
            // The tile is opened, then attacked once; with passive 3 on, that one attack deals at
            // least 4 rather than the plain 2.
            Assert.True(enemy.HP <= enemy.HPMAX - 4);
        }
        finally
        {
            DataController.PassiveList[3].Level = 0;
        }
    }

    [Fact]
    public void DeathEndsTheGameUnlessBeforeDeadSaysNo()
    {
        cat.BeforeDead = self => false;
        cat.TakeTrapDamage(100);
        // BeforeDead returning false keeps the game going after lethal damage.
        Assert.False(facade.isOver);
        cat.BeforeDead = null;
        cat.TakeMagicDamage(1);
        Assert.True(facade.isOver);
        GroundItem ground = EnemyTile();
        Click(ground);
        // After game over, clicks are ignored, so the tile stays closed.
        Assert.Equal(GroundState.Closed, ground.State);
    }

    [Fact]
    public void NormalDamageGoesThroughResistLikeStoneThenEquipmentArmourThenOwnArmour()
    {
        cat.GetSourceAttr().Armor = 2;
        cat.NoamalResistNumber = 1;
        Run("get 202", "get 203", "dress 202", "dress 203");
        Assert.True(cat.LikeStone);
        cat.TakeNormalDamage(EnemyOn(EnemyTile()), 11);
        Assert.Equal(0, cat.equipList[0].Armor);
        Assert.Equal(0, cat.GetSourceAttr().Armor);
        // Both armour values are used up, and 2 of the 11 points reach HP: 20 drops to 18.
        Assert.Equal(18, cat.HP);
    }

    [Fact]
    public void DressAndUndressChangeAttributesAttackTypeAndEquipSkills()
    {
        Run("get 201", "get 203", "undress 201");
        Assert.Empty(cat.equipList);
        Run("dress 201", "dress 203");
        Assert.Equal(AttackType.Magic, cat.attackType);
        Assert.Equal(3, cat.ATK);
        Assert.Equal(20, cat.Crit);
        cat.PlusMaxHP(10);
        Assert.Equal(30, cat.HPMAX);
        Assert.Equal(30, cat.HP);
        cat.MinusHP(5);
        cat.RecoveryHP(5);
        Assert.Equal(30, cat.HP);
        GroundItem ground = EnemyTile();
        Click(ground);
        IEnemy enemy = EnemyOn(ground);
        cat.Attack(enemy);
        Assert.Equal(enemy.HPMAX - 3, enemy.HP);
        Run("undress 201", "undress 203");
        Assert.Equal(AttackType.Normal, cat.attackType);
        Assert.False(cat.LikeStone);
        Assert.Equal(2, cat.ATK);
        //脱下一件魔法装备，另一件还穿着
        KnapsackItem stoneStaff = DataController.GetItemByID(201);
        stoneStaff.Skills = new[] { "LikeStone" };
        cat.Dress(stoneStaff);
        Run("dress 201");
        // Two copies of item 201 are worn; taking off the one that carries LikeStone keeps magic
        // attack from the other but drops LikeStone.
        cat.Undress(stoneStaff);
        Assert.Equal(AttackType.Magic, cat.attackType);
        Assert.False(cat.LikeStone);
    }

    [Fact]
    public void SkillsAreUsedOncePerFloorAndTheirBuffsLastTheirRounds()
    {
        // The second "skill 0" is ignored because that skill was already used.
        Run("skill 0", "skill 0", "skill 1", "skill 2");
        Assert.Equal(5, cat.Dodge);
        Assert.Equal(50, cat.Crit);
        Assert.Equal(2, cat.buffList.Count);
        cat.Attack(EnemyOn(EnemyTile()));
        Assert.Equal(0, cat.Crit);
        cat.OnPlayerAction();
        cat.OnPlayerAction();
        Assert.Equal(5, cat.Dodge);
        cat.OnPlayerAction();
        // The dodge buff lasts through two player actions and ends on the third.
        Assert.Equal(0, cat.Dodge);
        facade.CDSkill2();
        Run("skill 0");
        Assert.Equal(5, cat.Dodge);
    }

    [Fact]
    public void CleanRemovesOnlyNegativeBuffs()
    {
        Run("skill 0", "get 104");
        cat.PutBuff(new Bleed(cat));
        Run("item 104");
        // Cleaning removes the bleed but keeps the skill's dodge buff, and the item is used up.
        Assert.Equal("CatDodgeBuff", Assert.Single(cat.buffList).Name);
        Assert.Empty(facade.knapsack);
    }

    [Fact]
    public void TargetedItemWaitsForAnOpenEnemyTile()
    {
        GroundItem closed = facade.grounds.Cast<GroundItem>().First(ground => ground.Emtpy);
        Run("get 101", "item 101");
        Click(closed);
        // The click went to the pending selection; the closed tile stays closed and the item stays
        // in the knapsack.
        Assert.Equal(GroundState.Closed, closed.State);
        Assert.Single(facade.knapsack);
        GroundItem ground = EnemyTile();
        IEnemy enemy = EnemyOn(ground);
        Click(ground);
        // That click used up the first selection, so the item has to be used again.
        Run("item 101");
        Click(ground);
        Assert.Equal(enemy.HPMAX - 3, enemy.HP);
        Assert.Empty(facade.knapsack);
    }

    [Fact]
    public void FallingStoneOpensAndHitsTheTilesAround()
    {
        GroundItem ground = EnemyTile();
        Click(ground);
        var near = ground.GetNear().Select(tile => new { tile, enemy = tile.Emtpy ? null : EnemyOn(tile) }).ToList();
        var hp = near.Select(pair => pair.enemy == null ? 0 : pair.enemy.HP).ToList();
        Run("get 109", "item 109");
        Click(ground);
        // On a 4 by 4 grid, a tile has 3 neighbours in a corner, 5 on an edge and 8 inside.
        Assert.InRange(near.Count, 3, 8);
        for (int i = 0; i < near.Count; i++)
        {
            Assert.Equal(GroundState.Normal, near[i].tile.State);
            if (near[i].enemy != null) Assert.Equal(hp[i] - 3, near[i].enemy.HP);
        }
    }

    [Fact]
    public void EnemyBuffsBleedAndSleep()
    {
        GroundItem ground = EnemyTile();
        Click(ground);
        IEnemy enemy = EnemyOn(ground);
        Run("skill 3");
        Click(ground);
        Assert.Equal(2, cat.MeatCount);
        enemy.PutBuff(new Sleep(enemy));
        Click(ground);
        Assert.Equal(20, cat.HP);
        Assert.Equal(enemy.HPMAX - 3, enemy.HP);
        Assert.False(enemy.isDizziness);
    }

    [Fact]
    public void FramesShowOneMessageEvery0_3SecondsAndTurnRotateSelf()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        cat.ShowMessage("a");
        cat.ShowMessage("b");
        Run("frames 3");
        Assert.Contains("主角飘字：a", output.ToString());
        // Messages appear one per 0.3 seconds: three 0.1-second frames show a, and b waits for the
        // next three.
        Assert.DoesNotContain("主角飘字：b", output.ToString());
        Run("frames 3");
        Assert.Contains("主角飘字：b", output.ToString());
        // Six frames of 0.1 seconds at speed 90 turn RotateSelf to 54 degrees on z.
        Assert.Contains("旋转：(0, 0, 54)", output.ToString());
    }
}
