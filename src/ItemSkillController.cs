/*
 * Carries out the effects of usable items. UseItem stores the item, then uses reflection to invoke
 * the method named by the item's first skill string, so each public skill method here must match a
 * skill name. Targeted skills call StartSelectTarget with a matching Play callback that runs once
 * a ground cell is picked. That callback checks the cell, consumes the stored item through
 * GameFacade.UseItem, triggers animation and sound, and applies damage or buffs, mostly after a
 * short delay via coroutines run by GameFacade. Cure and Clean act on the player at once, with no
 * selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemSkillController
{
    KnapsackPanel panel;
    /// <summary>
    /// Set by UseItem and read later by the Play callbacks. A callback consumes whichever item was
    /// stored last when the pick happens.
    /// </summary>
    KnapsackItem knapsackItem;
    public ItemSkillController()
    {
            
    }

    public void UseItem(KnapsackItem item)
    {
        knapsackItem = item;
        // Only Skills[0] is dispatched. The null argument list means every skill method invoked
        // this way takes no parameters.
        ReflectionHelper.CallMethodByName(this, item.Skills[0], null);
    }

    /// <summary>
    /// The defaults are a 0.2 second delay on the magic path. Passing magicDamge false sends the
    /// amount through the player's TakeNormalDamage with the enemy as the other character instead
    /// of enemy.TakeSkill.
    /// </summary>
    void DelayDamage(IEnemy enemy, int damage,string skillName,float time = 0.2f, bool magicDamge = true)
    {
        GameFacade.Instance.PlayCoroutine(DelayTakeDamage(enemy, damage, skillName, time, magicDamge));
    }

    IEnumerator DelayTakeDamage(IEnemy enemy, int damage, string skillName, float time, bool magicDamge)
    {
        // Animation and sound are triggered by the caller straight away, and the damage lands time
        // seconds later, e.g. 0.1 for most skills below.
        yield return new WaitForSeconds(time);
        if (magicDamge)
        {
            enemy.TakeSkill(damage, skillName);
        }
        else
        {
            GameFacade.Instance.player.TakeNormalDamage(enemy, damage);
        }
    }

    public void FireBall()
    {
        GameFacade.Instance.StartSelectTarget(FireBallPlay);
    }

    public void FireBallPlay(GroundItem item)
    {
        // Only a Normal-state, non-empty cell is accepted. Any other pick returns without
        // consuming the item, and the same guard opens every Play callback.
        if (item.State != GroundState.Normal || item.Emtpy ==true) return;
        // The cell's vessel must be active and carry an EnemyGrid, otherwise nothing happens and
        // the item is kept.
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            GameFacade.Instance.UseItem(knapsackItem);
            GameFacade.Instance.GetAnim(AnimType.FireBall, item.transform.position);
            GameFacade.Instance.PlaySound("火球术");
            GameFacade.Instance.PlayCoroutine(DelayFireBall(enemyGrid.enemy, 0.1f));
        }
    }

    IEnumerator DelayFireBall(IEnemy enemy, float time)
    {
        yield return new WaitForSeconds(time);
        enemy.TakeSkill(3, "FireBall");
        // Range(0, 4) on ints yields 0 to 3, so after the 3 skill damage there is a 1 in 4 chance
        // of applying Firing.
        int random = UnityEngine.Random.Range(0, 4);
        if (random == 0 && enemy != null) enemy.PutBuff(new Firing(enemy));
    }
    public void StrongFire()
    {
        GameFacade.Instance.StartSelectTarget(StrongFirePlay);
    }

    public void StrongFirePlay(GroundItem item)
    {
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            // 7 damage on the magic path after the default 0.2 second delay.
            DelayDamage(enemyGrid.enemy, 7, "StrongFire");
            GameFacade.Instance.UseItem(knapsackItem);
            GameFacade.Instance.GetAnim(AnimType.Flame, item.transform.position);
            GameFacade.Instance.PlaySound("烈焰");
        }

    }

    public void Cure()
    {
        // No target selection. The 10 HP goes through RecoveryHP, so BeforeRecoveryHP handlers may
        // change it, and the result is capped at HPMAX.
        GameFacade.Instance.player.RecoveryHP(10);
        GameFacade.Instance.UseItem(knapsackItem);
        GameFacade.Instance.GetAnim(AnimType.Cure, GameFacade.Instance.playerPoint);
        GameFacade.Instance.PlaySound("治疗");
    }

    public void Clean()
    {
        // The false argument removes only the player's negative buffs.
        GameFacade.Instance.player.CleanBuff(false);
        GameFacade.Instance.UseItem(knapsackItem);
        GameFacade.Instance.GetAnim(AnimType.Clean, GameFacade.Instance.playerPoint);
        GameFacade.Instance.PlaySound("净化");
    }

    public void Thunder()
    {
        GameFacade.Instance.StartSelectTarget(ThunderPlay);
    }

    public void ThunderPlay(GroundItem item)
    {
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            GameFacade.Instance.UseItem(knapsackItem);
            GameFacade.Instance.GetAnim(AnimType.Thunder, item.transform.position);
            GameFacade.Instance.PlaySound("雷电");
            GameFacade.Instance.PlayCoroutine(DelayThunder(enemyGrid.enemy, 0.1f));
        }
    }

    IEnumerator DelayThunder(IEnemy enemy, float time)
    {
        yield return new WaitForSeconds(time);
        // Uses TakeMagicDamage directly rather than TakeSkill. Range(0, 3) gives 0 to 2, so
        // Dizziness follows one time in three.
        enemy.TakeMagicDamage(5);
        int ra = UnityEngine.Random.Range(0, 3);
        if (ra == 0)
        {
            enemy.PutBuff(new Dizziness(enemy));
        }
    }


    public void Stun()
    {
        GameFacade.Instance.StartSelectTarget(StunPlaye);
    }

    public void StunPlaye(GroundItem item)
    {
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            GameFacade.Instance.GetAnim(AnimType.Hammer, item.transform.position);
            GameFacade.Instance.PlayCoroutine(DelayStun(enemyGrid.enemy));
            GameFacade.Instance.UseItem(knapsackItem);
            GameFacade.Instance.PlaySound("眩晕");
        }
    }

    IEnumerator DelayStun(IEnemy enemy)
    {
        // No damage. The only effect is Dizziness, applied half a second after the pick.
        yield return new WaitForSeconds(0.5f);
        enemy.PutBuff(new Dizziness(enemy));
    }

    public void WindBlade()
    {
        GameFacade.Instance.StartSelectTarget(WindBladePlay);
    }

    public void WindBladePlay(GroundItem item)
    {
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            GameFacade.Instance.PlaySound("风刃");
            GameFacade.Instance.GetAnim(AnimType.WindBlade, enemyGrid.transform.position);

            // 0 out of 0 to 3 means a 1 in 4 chance of 8 damage, otherwise 4, each after 0.1
            // seconds.
            int ra = UnityEngine.Random.Range(0, 4);
            if (ra == 0)
            {
                DelayDamage(enemyGrid.enemy, 8, "WindBlade",0.1f);
            }
            else
            {
                DelayDamage(enemyGrid.enemy, 4, "WindBlade", 0.1f);
            }
            GameFacade.Instance.UseItem(knapsackItem);
        }
    }

    public void Sleep()
    {
        GameFacade.Instance.StartSelectTarget(SleepPlay);
    }

    void SleepPlay(GroundItem item)
    {
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            GameFacade.Instance.GetAnim(AnimType.Sleep, item.transform.position);
            GameFacade.Instance.PlaySound("睡眠");
            // Applied at once, with no coroutine delay.
            enemyGrid.enemy.PutBuff(new Sleep(enemyGrid.enemy));
            GameFacade.Instance.UseItem(knapsackItem);
        }
    }


    public void FallingStone()
    {
        GameFacade.Instance.StartSelectTarget(FallingStonePlay);
    }

    public void FallingStonePlay(GroundItem item)
    {
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            // The picked enemy takes 10. For a Boss the method stops here, so neighbours take no
            // splash.
            DelayDamage(enemyGrid.enemy, 10, "FallingStone", 0.1f);
            GameFacade.Instance.UseItem(knapsackItem);
            GameFacade.Instance.PlaySound("陨石");
            GameFacade.Instance.GetAnim(AnimType.Meteorolite, item.transform.position);
            if (enemyGrid.enemy.type == EnemyType.Boss)
            {
                return;
            }
            // Neighbours that are not Normal are forced open first, so a closed cell is revealed
            // before its emptiness is checked. Each neighbouring enemy then takes 3 after 0.1
            // seconds.
            List<GroundItem> groundItemList = item.GetNear();
            foreach (GroundItem groundItem in groundItemList)
            {
                if (groundItem.State != GroundState.Normal)
                {
                    groundItem.StrongOpen(true);
                }
                if(groundItem.Emtpy)
                {
                    continue;
                }
                if (groundItem.Vessel.GetComponent<EnemyGrid>())
                {
                    EnemyGrid enemyGrids = groundItem.Vessel.GetComponent<EnemyGrid>();
                    DelayDamage(enemyGrids.enemy, 3, "FallingStone", 0.1f);
                }
            }
        }
    }

    public void PutStone()
    {
        GameFacade.Instance.StartSelectTarget(PutStonePlay);
    }

    public void PutStonePlay(GroundItem item)
    {
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            GameFacade.Instance.GetAnim(AnimType.PutStone, item.transform.position);
            GameFacade.Instance.UseItem(knapsackItem);
            // The only skill here that uses the non-magic branch of DelayDamage, for 8 after 0.1
            // seconds.
            DelayDamage(enemyGrid.enemy, 8, "PutStone",0.1f,false);
            GameFacade.Instance.PlaySound("落石");
        }
    }
}
