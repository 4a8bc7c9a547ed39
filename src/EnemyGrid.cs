using UnityEngine;

/// <summary>
/// 地块上的敌人
/// </summary>
public class EnemyGrid : MonoBehaviour
{
    public IEnemy enemy;
}
