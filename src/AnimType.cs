/// <summary>
/// Named animation kinds, twelve in all, from KnifeLight to PutStone.
/// </summary>
public enum AnimType
{
    KnifeLight,
    SharpClaw,
    FireBall,
    Flame,
    Cure,
    Clean,
    Thunder,
    Hammer,
    WindBlade,
    Sleep,
    Meteorolite,
    PutStone,
}
