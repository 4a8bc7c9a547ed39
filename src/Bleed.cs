/// <summary>
/// 流血：每回合损失生命
/// </summary>
public class Bleed : IBuff
{
    /// <summary>
    /// Fixed at 1 by the constructor and taken from HP each round.
    /// </summary>
    int damage;
    public Bleed(ICharacter character)
    {
        this.character = character;
        damage = 1;
        Name = "Bleed";
        RoundNumMax = 3;
        Negativ = true;
    }

    /// <summary>
    /// Loses HP through MinusHP rather than a dodgeable attack, then lets the base count the round,
    /// so the third call still hurts before removing the buff.
    /// </summary>
    public override void UpdateBuff()
    {
        character.MinusHP(damage);
        base.UpdateBuff();
    }
}
