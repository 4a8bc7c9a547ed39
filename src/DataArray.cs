/// <summary>
/// 用于保存的数组
/// </summary>
[System.Serializable]
public class DataArray<T>
{
    public T[] ListInfo;
}
