/*
 * A board tile that starts closed and may hold one component standing on it. GetNear scans every
 * tile GameFacade holds and keeps those within one unit on both x and y, diagonals included, so a
 * unit grid gives up to eight neighbours. StrongOpen marks the tile open and shows its contents,
 * and clicks are passed to GameFacade.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 地块：关闭时里面的东西看不见
/// </summary>
public class GroundItem : MonoBehaviour
{
    public GroundState State = GroundState.Closed;
    //站在地块上的东西
    public Component Vessel;

    public bool Emtpy
    {
        get { return Vessel == null; }
    }

    //周围的地块
    public List<GroundItem> GetNear()
    {
        List<GroundItem> list = new List<GroundItem>();
        foreach (GroundItem item in GameFacade.Instance.grounds)
        {
            if (item != this && Math.Abs(item.transform.position.x - transform.position.x) <= 1 && Math.Abs(item.transform.position.y - transform.position.y) <= 1)
            {
                list.Add(item);
            }
        }
        return list;
    }

    //强制打开，enter：里面的敌人进入战斗
    public void StrongOpen(bool enter)
    {
        State = GroundState.Normal;
        if (Emtpy) return;
        Vessel.gameObject.SetActive(true);
        EnemyGrid enemyGrid = Vessel.GetComponent<EnemyGrid>();
        // Only contents carrying an EnemyGrid join a fight, and anything else is just shown.
        if (enter && enemyGrid)
        {
            GameFacade.Instance.player.OnEnemyEnter(enemyGrid.enemy);
        }
    }

    private void OnMouseDown()
    {
        GameFacade.Instance.OnGroundClick(this);
    }
}
