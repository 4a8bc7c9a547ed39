// The host's part of the game, what Unity does around the scripts: it builds the scene, sends Awake and Start,
// and turns each typed command into the click, button or frame that Unity would deliver.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Objects that get Awake, Start and every frame's Update from this host; the tile and enemy
    /// objects GameFacade makes later are not put in it, so they get none of these messages.
    /// </summary>
    static List<GameObject> scene = new List<GameObject>();
    /// <summary>
    /// Made once per process and kept across StartGame calls, unlike the scene objects.
    /// </summary>
    static ItemSkillController itemSkill = new ItemSkillController();
    static RotateSelf rotate;

    //场景里的占位图，以数据行的名字命名
    static Sprite[] Placeholders(IEnumerable<string> names)
    {
        return names.Select(name => new Sprite { name = name }).ToArray();
    }

    public static GameFacade StartGame()
    {
        // Emptying the list first means a second game, such as each test starts, sends no messages
        // to the previous game's objects.
        scene.Clear();
        DataController data = new GameObject("DataController").AddComponent<DataController>();
        // Each table gives one placeholder for each row ReadJson returns, in that order, named
        // after the row's Name.
        data.sprites = Placeholders(ReadMessage.ReadJson<PlayerAttr>("Data/PlayerDataInfo").Select(row => row.Name));
        data.enemySprites = Placeholders(ReadMessage.ReadJson<EnemyAttr>("Data/EnemyDataInfo").Select(row => row.Name));
        data.ItemSprites = Placeholders(ReadMessage.ReadJson<KnapsackItem>("Data/KnapsackItemInfo").Select(row => row.Name));
        data.trapSprites = data.skillSprites = new Sprite[0];
        scene.Add(data.gameObject);
        GameFacade facade = new GameObject("GameFacade").AddComponent<GameFacade>();
        facade.canvas = new GameObject("Canvas").AddComponent<Canvas>().transform;
        facade.attrText = new GameObject("属性").AddComponent<Text>();
        // Parenting to the canvas is what makes the stub Graphic print this text; a Text anywhere
        // else prints nothing.
        facade.attrText.transform.SetParent(facade.canvas, false);
        facade.faceImage = new GameObject("表情").AddComponent<Image>();
        facade.faceImage.transform.SetParent(facade.canvas, false);
        rotate = new GameObject("Loading").AddComponent<RotateSelf>();
        // At 0.1 seconds per frame, the tests expect 54 degrees on z after six frames, which is 90
        // × 0.6.
        rotate.speed = 90;
        scene.Add(facade.gameObject);
        scene.Add(rotate.gameObject);
        // Every object gets Awake, in the order added, before any object gets Start, so Start code
        // can use what an Awake set up, such as GameFacade.Instance.
        foreach (GameObject item in scene) item.SendMessage("Awake");
        foreach (GameObject item in scene) item.SendMessage("Start");
        return facade;
    }

    static KnapsackItem Find(GameFacade facade, int id)
    {
        return facade.knapsack.Find(item => item.ID == id);
    }

    public static void Command(GameFacade facade, string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the command must be an integer; any other word throws here, before the
        // switch, so "foo x" reports a parse error rather than an unknown command.
        int[] args = words.Skip(1).Select(int.Parse).ToArray();
        switch (words[0])
        {
            // Tiles are addressed as x then y, the same order Print uses for column and row.
            case "click": facade.grounds[args[0], args[1]].gameObject.SendMessage("OnMouseDown"); break;
            case "skill": facade.UseSkill(args[0]); break;
            // GetItemByID gives a new object on each call, as the tests check, so getting an ID
            // twice adds two separate items.
            case "get": facade.knapsack.Add(DataController.GetItemByID(args[0])); break;
            case "item": itemSkill.UseItem(Find(facade, args[0])); break;
            case "dress": facade.player.Dress(Find(facade, args[0])); break;
            case "undress": facade.player.Undress(Find(facade, args[0])); break;
            case "passive": DataController.PassiveList[args[0]].Level = args[1]; break;
            case "save": DataController.SavePassiveLevel(); break;
            case "frames":
                for (int i = 0; i < args[0]; i++)
                {
                    Time.deltaTime = 0.1f;
                    foreach (GameObject item in scene) item.SendMessage("Update");
                }
                Console.WriteLine("旋转：" + rotate.transform.eulerAngles);
                break;
            default: Console.WriteLine("未知命令：" + line); break;
        }
    }

    //地块：## 关闭，.. 空，数字为敌人的生命
    static void Print(GameFacade facade)
    {
        Console.WriteLine("第" + facade.floor + "层");
        for (int y = 0; y < facade.grounds.GetLength(1); y++)
        {
            string row = "";
            for (int x = 0; x < facade.grounds.GetLength(0); x++)
            {
                GroundItem ground = facade.grounds[x, y];
                // Every cell is three characters wide: a tile whose State is not Normal shows "
                // ##", an open empty one " ..", and an enemy with 7 HP "  7".
                row += ground.State != GroundState.Normal ? " ##" : ground.Emtpy ? " .." : string.Format("{0,3}", ground.Vessel.GetComponent<EnemyGrid>().enemy.HP);
            }
            Console.WriteLine(row);
        }
        Console.WriteLine(facade.attrText.text);
        Console.WriteLine("背包：" + string.Join(" ", facade.knapsack.Select(item => item.ID + item.Name)));
    }

    static void Main()
    {
        GameFacade facade = StartGame();
        Print(facade);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim() == "") continue;
            try
            {
                Command(facade, line);
            }
            catch (Exception e)
            {
                // A failing command only prints its message; the board is still printed and the
                // loop goes on.
                Console.WriteLine("出错：" + e.Message);
            }
            Print(facade);
        }
    }
}
