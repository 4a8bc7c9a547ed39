/*
 * Runs one dungeon game. Start builds the player from data and lays out the first floor, and every
 * tile click goes through OnGroundClick. A click either goes to a pending target selection, opens
 * a tile that is not Normal, or runs an attack exchange followed by turn ticks for the player and
 * every enemy. When no enemy is left on the grid, the next floor is made. Other scripts reach this
 * object through the static Instance set in Awake, for UI text, coroutines and game over; many of
 * these calls only log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏的入口：创建主角，布置每一层的地块，显示界面
/// </summary>
public class GameFacade : MonoBehaviour
{
    public static GameFacade Instance;
    /// <summary>
    /// A 4 by 4 grid: 16 tiles for the four enemies each floor places.
    /// </summary>
    const int Size = 4;
    const int PlayerID = 1;

    public Player player;
    public Vector3 playerPoint;
    public Transform buffGird;
    public Transform canvas;
    public Text attrText;
    public Image faceImage;
    public GroundItem[,] grounds;
    //背包里的物品
    public List<KnapsackItem> knapsack = new List<KnapsackItem>();
    public int floor;
    public bool isOver;

    Action<GroundItem> selectCallBack;
    /// <summary>
    /// Indexes of skills used since the last CDSkill2, which is the only method that clears it.
    /// </summary>
    List<int> usedSkills = new List<int>();

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        player = new Cat();
        player.Facade = this;
        player.Set(DataController.GetPlayerAttr(PlayerID), true);
        NextFloor();
    }

    private void Update()
    {
        player.Update();
    }

    //布置下一层：关闭的地块，有些站着敌人
    void NextFloor()
    {
        floor++;
        // Floors past the last stage keep drawing from the last stage: with 3 stages, floor 5 uses
        // stage 3.
        int stage = Math.Min(floor, DataController.StageDict.Count);
        // Three enemies come from the call with false and one from the call with true, so each
        // floor has four.
        List<EnemyAttr> enemies = new List<EnemyAttr>(DataController.GetEnemyAttrByRandom(StageName.Dungeon, stage, 3, false));
        enemies.AddRange(DataController.GetEnemyAttrByRandom(StageName.Dungeon, stage, 1, true));
        grounds = new GroundItem[Size, Size];
        for (int x = 0; x < Size; x++)
        {
            for (int y = 0; y < Size; y++)
            {
                grounds[x, y] = new GameObject("Ground").AddComponent<GroundItem>();
                grounds[x, y].transform.position = new Vector3(x, y, 0);
            }
        }
        foreach (EnemyAttr attr in enemies)
        {
            GroundItem ground;
            do
            {
                // Redraws until the tile is free, which always ends because four enemies cannot
                // fill 16 tiles.
                ground = grounds[UnityEngine.Random.Range(0, Size), UnityEngine.Random.Range(0, Size)];
            } while (!ground.Emtpy);
            EnemyGrid enemyGrid = new GameObject(attr.Name).AddComponent<EnemyGrid>();
            enemyGrid.enemy = new Enemy(attr) { ground = ground };
            enemyGrid.transform.position = ground.transform.position;
            enemyGrid.gameObject.SetActive(false);
            ground.Vessel = enemyGrid;
        }
        ShowPlayerAttr();
    }

    List<IEnemy> Enemies()
    {
        List<IEnemy> list = new List<IEnemy>();
        foreach (GroundItem ground in grounds)
        {
            if (!ground.Emtpy) list.Add(ground.Vessel.GetComponent<EnemyGrid>().enemy);
        }
        return list;
    }

    /// <summary>
    /// 点击地块：选择目标，打开地块，或攻击上面的敌人
    /// </summary>
    public void OnGroundClick(GroundItem item)
    {
        if (isOver) return;
        if (selectCallBack != null)
        {
            // Clearing the field before the call lets the callback start a new selection without
            // it being wiped afterwards; the click itself is used up by the selection.
            Action<GroundItem> callBack = selectCallBack;
            selectCallBack = null;
            callBack(item);
        }
        else if (item.State != GroundState.Normal)
        {
            // Opening is the whole move: there is no strike back and no turn tick.
            item.StrongOpen(true);
        }
        else if (!item.Emtpy)
        {
            IEnemy enemy = item.Vessel.GetComponent<EnemyGrid>().enemy;
            player.Attack(enemy);
            // An enemy at zero HP or with isDizziness set does not strike back.
            if (enemy.HP > 0 && !enemy.isDizziness)
            {
                enemy.Attack(player);
            }
            // Turn effects such as buff rounds advance only after an attack, once for the player
            // and once for every enemy still on the grid.
            player.OnPlayerAction();
            foreach (IEnemy other in Enemies())
            {
                other.OnPlayerAction();
            }
        }
        // This is checked after every click, selections included, so any click that leaves no
        // enemy moves on to the next floor.
        if (Enemies().Count == 0)
        {
            player.OnEnterNextStage();
            NextFloor();
        }
    }

    //技能按钮：每层每个技能用一次
    public void UseSkill(int index)
    {
        PlayerSkillItem skill = player.skills[index];
        // A bad index throws on the line above; the other blocked cases are ignored silently.
        if (isOver || !skill.Active || skill.Level == 0 || usedSkills.Contains(index)) return;
        usedSkills.Add(index);
        skill.Use();
    }

    public void CDSkill2()
    {
        usedSkills.Clear();
    }

    public void StartSelectTarget(Action<GroundItem> callBack)
    {
        // A second call before the next click replaces the pending callback.
        selectCallBack = callBack;
        Debug.Log("选择目标");
    }

    public void EatMeat()
    {
        player.MeatCount--;
        ShowPlayerAttr();
    }

    public void UseItem(KnapsackItem item)
    {
        knapsack.Remove(item);
    }

    public void PlayCoroutine(IEnumerator routine)
    {
        StartCoroutine(routine);
    }

    public void GetAnim(AnimType animType, Vector3 pos)
    {
        Debug.Log("动画：" + animType + " " + pos);
    }

    public void PlaySound(string soundName)
    {
        Debug.Log("音效：" + soundName);
    }

    public void ShowPlayerAttr()
    {
        attrText.text = string.Format("生命 {0}/{1} 攻击 {2} 暴击 {3} 闪避 {4} 护甲 {5} 肉 {6} 击杀 {7}",
            player.HP, player.HPMAX, player.ATK, player.Crit, player.Dodge, player.Armor, player.MeatCount, player.KillNum);
    }

    public void ShowFace(Sprite face)
    {
        faceImage.sprite = face;
    }

    public void ShockAttrText(int index)
    {
        Debug.Log("属性抖动：" + index);
    }

    public void ShowRedMask()
    {
        Debug.Log("红色遮罩");
    }

    public void PlayerDead()
    {
        // From here on, OnGroundClick and UseSkill ignore input.
        isOver = true;
        Debug.Log("游戏结束");
    }

    public void GetBuffUI(IBuff buff, Transform parent)
    {
        Debug.Log("BUFF：" + buff.Name);
    }
}
