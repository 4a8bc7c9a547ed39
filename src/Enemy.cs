/// <summary>
/// 地块上的敌人，受到攻击后反击
/// </summary>
public class Enemy : IEnemy
{
    public Enemy(EnemyAttr attr) : base(attr)
    {
    }

    /// <summary>
    /// Counterattacks with the shared NormalAttack, passing itself as attacker, so the target may
    /// dodge.
    /// </summary>
    public override void Attack(ICharacter target)
    {
        NormalAttack(this, target);
    }
}
