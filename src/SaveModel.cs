/*
 * Serializable snapshot of progress: floor, stage, player attributes, skill levels and items.
 */
using UnityEngine;

[System.Serializable]
public class SaveModel
{
    public int Floor;
    public StageName stageName;
#region 玩家属性
    public PlayerAttr attr;
#endregion
    public int[] skillsLevel;
    public SaveItem[] equips;
    public SaveItem[] itemArray;
}
