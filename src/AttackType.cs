/// <summary>
/// Tells an attack apart as Normal or Magic, the only two kinds.
/// </summary>
public enum AttackType
{
    Normal,
    Magic,
}
