/// <summary>
/// 眩晕：敌人不能闪避，也不能反击
/// </summary>
public class Dizziness : IBuff
{
    /// <summary>
    /// The same object as character, kept typed as IEnemy so the isDizziness flag can be reached.
    /// </summary>
    IEnemy enemy;
    public Dizziness(IEnemy enemy)
    {
        this.character = enemy;
        this.enemy = enemy;
        Name = "Dizziness";
        // Base UpdateBuff removes it on its second call, and RemoveBuff then clears isDizziness.
        RoundNumMax = 2;
        Negativ = true;
    }

    public override void OnGetBuff()
    {
        base.OnGetBuff();
        enemy.isDizziness = true;
    }
    public override void RemoveBuff()
    {
        base.RemoveBuff();
        enemy.isDizziness = false;
    }
}
