using UnityEngine;

/// <summary>
/// 背包界面，在场景中
/// </summary>
public class KnapsackPanel : MonoBehaviour
{
}
