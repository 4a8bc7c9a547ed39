/// <summary>
/// 存档中的一件物品
/// </summary>
[System.Serializable]
public class SaveItem : DataModel<int>
{
}
