/// <summary>
/// Rank of an enemy, as its data row sets it.
/// </summary>
public enum EnemyType
{
    Normal,
    Elite,
    Boss,
}
