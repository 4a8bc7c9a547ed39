/*
 * Base player skill: GetValue picks the effect at index Level, and Use and OnUpGrade do nothing
 * until a subclass overrides them.
 */
using UnityEngine;

/// <summary>
/// 主角技能
/// </summary>
public class PlayerSkillItem
{
    protected Player player;
    public string Name;
    public Sprite sprite;
    public int Level;
    public string Des;
    public int[] EffecfValueArray;
    public int[] UpgradeGoldeArray;
    public bool Active;

    //当前等级的效果值
    public int GetValue
    {
        get { return EffecfValueArray[Level]; }
    }

    public virtual void Use()
    {
    }

    public virtual void OnUpGrade()
    {
    }
}
