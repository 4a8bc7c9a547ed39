/// <summary>
/// 游戏触发事件
/// </summary>
[System.Serializable]
public class TriggerItem : DataModel<int>
{
}
