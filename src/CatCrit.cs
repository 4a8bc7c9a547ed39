/*
 * Defines a player skill that, when used, puts a CatCritBuff on its player carrying the amount
 * GetValue returns.
 */
using UnityEngine;

public class CatCrit : PlayerSkillItem
{

    public CatCrit(Player player)
    {
        this.player = player;
        Name = "技能：伺机而动";
        sprite = DataController.GetSprite(Name);
        Level = 1;
        Des = "ZJJN2";
        EffecfValueArray = new int[] { 0, 50, 75, 100 };
        UpgradeGoldeArray = new int[] { 50, 100, 150 };
        Active = true;
    }

    public override void Use()
    {
        // The amount is read once here and stored in the buff, so a later upgrade doesn't change
        // an active buff.
        player.PutBuff(new CatCritBuff(player, GetValue));
    }
}
