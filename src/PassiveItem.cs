/// <summary>
/// 被动升级：每级的效果值
/// </summary>
[System.Serializable]
public class PassiveItem
{
    public int Level;
    public int[] EffectValueArray;

    /// <summary>
    /// Level indexes the array directly, so level 0 gives its first entry.
    /// </summary>
    public int GetEffectValue
    {
        get { return EffectValueArray[Level]; }
    }
}
