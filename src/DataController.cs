/*
 * Loads game tables from JSON resources into static dictionaries and links each enemy, player and
 * knapsack item to a sprite from the inspector-assigned arrays by name. Awake calls InitDict,
 * which must finish before any static getter, because the tables stay null until then. Most
 * lookups return clones, so callers can change their copy without touching the shared template.
 * Passive item levels are restored from PlayerPrefs during loading and written back by
 * SavePassiveLevel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DataController : MonoBehaviour
{
    public Sprite[] sprites;
    public Sprite[] trapSprites;
    public Sprite[] ItemSprites;
    public Sprite[] skillSprites;
    public Sprite[] enemySprites;
    private static Dictionary<string, Sprite> spriteDict = new Dictionary<string, Sprite>();
    const string EnemyDataPath = "Data/EnemyDataInfo";
    const string PlayerDataPath = "Data/PlayerDataInfo";
    const string StageDataPath = "Data/StageDataInfo";
    const string KnapsackItemDataPath = "Data/KnapsackItemInfo";
	const string PassiveDataPath = "Data/PassiveDataInfo";
    const string GameTriggerInfoPath = "Data/GameTriggerInfo";
	const string SavePassivePath = "PassiveLevelJson";

    private static Dictionary<int, EnemyAttr> EnemyDict;
    private static Dictionary<int, PlayerAttr> PlayerDict;
    private static Dictionary<int, KnapsackItem> itemDict;
    private static Dictionary<int,StageData> stageDict;
	private static PassiveItem[] passiveList;
    public static Dictionary<int, TriggerItem> TriggerDict;

	public static int PlayerDictCount { 
		get
		{
			return PlayerDict.Count;
		}
	}

    public static Dictionary<int,StageData> StageDict
    {
        get
        {
            return stageDict;
        }
    }

	public static PassiveItem[] PassiveList
	{
		get{ return passiveList;}
	}

    private void Awake()
    {
        InitDict();
    }

	public void InitDict()
	{
        // Clearing the shared static map lets InitDict run again without duplicate keys; a sprite
        // name repeated within or across the five arrays still makes Add throw.
        spriteDict.Clear();
        foreach (var item in sprites)
        {
            spriteDict.Add(item.name, item);
        }
        foreach (var item in enemySprites)
        {
            spriteDict.Add(item.name, item);
        }
        foreach(var item in trapSprites)
        {
            spriteDict.Add(item.name, item);
        }

        foreach(var item in ItemSprites)
        {
            spriteDict.Add(item.name, item);
        }

        foreach (var item in skillSprites)
        {
            spriteDict.Add(item.name, item);
        }

        EnemyDict = ReadMessage.ReadJosn<int, EnemyAttr>(EnemyDataPath);
		PlayerDict = ReadMessage.ReadJosn<int, PlayerAttr>(PlayerDataPath);
		itemDict = ReadMessage.ReadJosn<int, KnapsackItem>(KnapsackItemDataPath);
        stageDict = ReadMessage.ReadJosn<int, StageData>(StageDataPath);
		passiveList = ReadMessage.ReadJson<PassiveItem>(PassiveDataPath);

		if (PlayerPrefs.HasKey(SavePassivePath))
		{
			var passiveData = SaveHalper.LoadObj<DataArray<int>>(SavePassivePath);
			// Saved levels are matched by index and the loop stops at the shorter array: with 10
			// passives and 8 saved values, items 8 and 9 keep their table level.
			for (int i = 0; i < passiveList.Length && i < passiveData.ListInfo.Length; i++)
			{
				passiveList[i].Level = passiveData.ListInfo[i];
			}
		}

        TriggerDict = ReadMessage.ReadJosn<int, TriggerItem>(GameTriggerInfoPath);

        // Enemies and items without a matching sprite keep no icon, but players are indexed
        // directly, so a player name with no sprite throws KeyNotFoundException.
        foreach (var item in EnemyDict.Values)
        {
            if (spriteDict.ContainsKey(item.Name))
            {
                item.Icon = spriteDict[item.Name];
            }
        }
		foreach (var item in PlayerDict.Values)
		{
            item.Icon = spriteDict[item.Name];
		}

		foreach (var item in itemDict.Values)
		{
			if (spriteDict.ContainsKey(item.Name))
			{
				item.sprite = spriteDict[item.Name];
			}
		}
	}

    /// <summary>
    /// Picks num enemies with replacement from the floor's ';'-separated ID list, using archerList
    /// when isRemote, so one ID can appear several times; every piece must parse as an int that
    /// exists in EnemyDict.
    /// </summary>
    public static EnemyAttr[] GetEnemyAttrByRandom(StageName stageName,int floor,int num,bool isRemote)
    {
		string[] strs;
		if (isRemote)
		{
			string remoteList = stageDict[floor].archerList;
			strs = remoteList.Split(new char[] { ';' });
		}
		else
		{
			string enemyList = stageDict[floor].enemyList;
			strs = enemyList.Split(new char[] { ';' });
		}
		List<EnemyAttr> list = new List<EnemyAttr>();
        foreach (var enemyId in strs)
        {
            EnemyAttr enemyAttr = EnemyDict[int.Parse(enemyId)];
            list.Add(enemyAttr);
        }
        EnemyAttr[] result = new EnemyAttr[num];
        for (int i = 0; i < num; i++)
        {
            // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
            // Count-1; each pick is cloned so the returned enemies are independent.
            result[i] = list[UnityEngine.Random.Range(0, list.Count)].Clone();
		}
        return result;
    }

	public static EnemyAttr GetEnemyAttrByID(int ID)
    {
        return EnemyDict.GetValue(ID).Clone();
    }

	public static EnemyAttr GetRandomEnemy(StageName stageName, int floor)
	{
		string[] strs = stageDict[floor].enemyList.Split(new char[] { ';' });
		int rand = UnityEngine.Random.Range(0, strs.Length);
		return EnemyDict.GetValue(int.Parse(strs[rand])).Clone();
	}

	public static PlayerAttr GetPlayerAttr(int ID)
    {
        return PlayerDict.GetValue(ID).Clone();
    }

    public static KnapsackItem GetItemByID(int ID)
    {
		// Unlike the GetValue lookups, direct indexing throws on an unknown ID.
		return itemDict[ID].Clone();
    }

    public static Sprite GetSprite(string spriteName)
    {
        return spriteDict.GetValue(spriteName);
    }

    public static TriggerItem GetTriggerItem(int id)
    {
		// Returns the shared instance rather than a clone, so changes persist for later lookups.
		return TriggerDict[id];
    }

	public static TriggerItem GetRandomTriggerItem()
	{
		// The upper bound is exclusive, giving IDs 5001 to 5017, and each must exist in
		// TriggerDict.
		var id = UnityEngine.Random.Range(5001, 5018);
		return TriggerDict[id];
	}

	/// <summary>
	/// Levels are written in passiveList order, matching the index-based restore in InitDict, so
	/// the table order must stay the same between saving and loading.
	/// </summary>
	public static void SavePassiveLevel()
	{
		DataArray<int> data = new DataArray<int>();
		data.ListInfo = new int[passiveList.Length];
		for (int i = 0; i < passiveList.Length; i++)
		{
			data.ListInfo[i] = passiveList[i].Level;
		}

		SaveHalper.SaveObj(SavePassivePath,data);

	}
}
