/*
 * A skill made only of data, starting at level 0 and inactive; it overrides nothing, so all
 * behaviour comes from PlayerSkillItem.
 */
using UnityEngine;


public class CatDoubleHit : PlayerSkillItem
{
    public CatDoubleHit(Player player)
    {
        this.player = player;
        Name = "技能：轻巧肉垫";
        sprite = DataController.GetSprite(Name);
        Level = 0;
        Des = "ZJJN3";
        EffecfValueArray = new int[] { 0, 5, 10, 15 };
        UpgradeGoldeArray = new int[] { 50, 100, 150 };
        Active = false;
    }
}
