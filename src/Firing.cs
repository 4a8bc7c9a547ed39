/// <summary>
/// 燃烧：每回合受到魔法伤害
/// </summary>
public class Firing : IBuff
{
    int damage;
    public Firing(ICharacter character)
    {
        this.character = character;
        damage = 1;
        Name = "Firing";
        RoundNumMax = 3;
        Negativ = true;
    }

    /// <summary>
    /// Unlike Bleed, this goes through TakeMagicDamage, so an enemy shows the number before losing
    /// HP, and the third call removes the buff.
    /// </summary>
    public override void UpdateBuff()
    {
        character.TakeMagicDamage(damage);
        base.UpdateBuff();
    }
}
