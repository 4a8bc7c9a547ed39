/// <summary>
/// 一层的敌人：敌人ID以;分隔
/// </summary>
[System.Serializable]
public class StageData : DataModel<int>
{
    public string enemyList;
    /// <summary>
    /// A second list string, held apart from enemyList.
    /// </summary>
    public string archerList;
}
