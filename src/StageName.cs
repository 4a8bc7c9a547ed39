/// <summary>
/// Names stages, and Dungeon is the only value.
/// </summary>
public enum StageName
{
    Dungeon,
}
