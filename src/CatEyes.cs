/*
 * A skill made of data, starting at level 0 and inactive.
 */
using UnityEngine;


public class CatEyes : PlayerSkillItem
{
    public CatEyes(Player player)
    {
        this.player = player;
        Name = "技能：猫眼视觉";
        sprite = DataController.GetSprite(Name);
        Level = 0;
        Des = "ZJJN4";
        EffecfValueArray = new int[] { 0, 5, 10, 15 };
        UpgradeGoldeArray = new int[] { 50, 100, 150 };
        Active = false;
    }

    /// <summary>
    /// Empty override: upgrading this skill runs none of the base upgrade logic.
    /// </summary>
    public override void OnUpGrade()
    {
    }
}
