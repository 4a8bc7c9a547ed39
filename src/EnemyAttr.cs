/*
 * Holds one enemy's data row, and Clone makes a memberwise copy, so a copy's HP can change without
 * touching the source while the Icon sprite is shared.
 */
using UnityEngine;

/// <summary>
/// 敌人属性
/// </summary>
[System.Serializable]
public class EnemyAttr : DataModel<int>
{
    public string Name;
    public Sprite Icon;
    public int HP;
    public int HPMax;
    public int Attack;
    public int Dodge;
    public EnemyType type;

    public EnemyAttr Clone()
    {
        return (EnemyAttr)MemberwiseClone();
    }
}
