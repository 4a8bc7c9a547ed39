/// <summary>
/// 睡眠：像眩晕一样不能反击，受伤后的回合醒来
/// </summary>
public class Sleep : Dizziness
{
    int sleepHP;
    public Sleep(IEnemy enemy) : base(enemy)
    {
        Name = "Sleep";
        // Never expires by counting rounds.
        RoundNumMax = -1;
    }

    public override void OnGetBuff()
    {
        base.OnGetBuff();
        // HP is remembered here, and the first round update that finds HP lower removes Sleep,
        // which also clears isDizziness.
        sleepHP = character.HP;
    }

    public override void UpdateBuff()
    {
        if (character.HP < sleepHP)
        {
            RemoveBuff();
        }
    }
}
