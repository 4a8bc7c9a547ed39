/// <summary>
/// 数据表的一行，以ID为键
/// </summary>
[System.Serializable]
public class DataModel<T>
{
    public T ID;
}
