/*
 * Use opens target selection with SharpClaw as the callback; on a normal, non-empty tile holding
 * an active enemy, it deals magic damage and applies Bleed.
 */
using UnityEngine;

public class CatSharpClaw : PlayerSkillItem
{
    public CatSharpClaw(Player player)
    {
        this.player = player;
        Name = "利爪";
        sprite = DataController.GetSprite(Name);
        Level = 1;
        Des = "ZJJN2";
        Active = true;
    }

    public override void Use()
    {
        GameFacade.Instance.StartSelectTarget(SharpClaw);
    }

    public void SharpClaw(GroundItem item)
    {
        // A tile that isn't Normal or is marked empty is ignored, with no cost, sound or effect.
        if (item.State != GroundState.Normal || item.Emtpy == true) return;
        if (item.Vessel.gameObject.activeSelf && item.Vessel.GetComponent<EnemyGrid>())
        {
            EnemyGrid enemyGrid = item.Vessel.GetComponent<EnemyGrid>();
            GameFacade.Instance.EatMeat();
            GameFacade.Instance.GetAnim(AnimType.SharpClaw, item.transform.position);
            GameFacade.Instance.PlaySound("利爪");
            // A fifth of ATK, rounded: ATK 33 gives 6.6, so 7 damage.
            enemyGrid.enemy.TakeMagicDamage(Mathf.RoundToInt(player.ATK * 0.2f));
            enemyGrid.enemy.PutBuff(new Bleed(enemyGrid.enemy));
        }
    }
}
