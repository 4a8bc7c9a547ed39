/*
 * The player's data row: stats, meat, kill, boss and elite counts, and whether relived. Clone
 * makes a memberwise copy that shares the Icon sprite.
 */
using UnityEngine;

/// <summary>
/// 主角属性
/// </summary>
[System.Serializable]
public class PlayerAttr : DataModel<int>
{
    public string Name;
    public Sprite Icon;
    public int HP;
    public int HPMax;
    public int Attack;
    public int Crit;
    public int Dodge;
    public int Armor;
    public int Meat;
    public int KillNum;
    public int bossNum;
    public int eliteNum;
    public bool relived;

    public PlayerAttr Clone()
    {
        return (PlayerAttr)MemberwiseClone();
    }
}
