/*
 * Defines a player skill that, when used, puts a CatDodgeBuff on its player with the dodge amount
 * GetValue returns.
 */
using UnityEngine;

public class CatDodge : PlayerSkillItem
{
    public CatDodge(Player player)
    {
        this.player = player;
        Name = "技能：闪避";
        sprite = DataController.GetSprite(Name);
        Level = 1;
        Des = "ZJJN1";
        EffecfValueArray = new int[] { 0, 5, 10, 15 };
        UpgradeGoldeArray = new int[] { 50, 100, 150 };
        Active = true;
    }

    public override void Use()
    {
        player.PutBuff(new CatDodgeBuff(player, GetValue));
    }

}
