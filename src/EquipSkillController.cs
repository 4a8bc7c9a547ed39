/// <summary>
/// 装备技能：穿上或脱下装备时调用装备上的技能
/// </summary>
public class EquipSkillController
{
    /// <summary>
    /// The player that the named skill methods act on.
    /// </summary>
    Player player;

    public EquipSkillController(Player player)
    {
        this.player = player;
    }

    public void EquipSkill(string[] skills, bool isEquip)
    {
        // Equipment without skills has nothing to call.
        if (skills == null) return;
        foreach (string skillName in skills)
        {
            // Each name must be a public method of this class taking one bool, such as LikeStone,
            // and an unknown name throws.
            ReflectionHelper.CallMethodByName(this, skillName, new object[] { isEquip });
        }
    }

    //石化：受到的伤害减少
    public void LikeStone(bool isEquip)
    {
        player.SetLikeStone(isEquip);
    }
}
