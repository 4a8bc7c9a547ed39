/// <summary>
/// 角色身上的BUFF
/// </summary>
public abstract class IBuff
{
    public ICharacter character;
    public string Name;
    //-1：直到移除
    public int RoundNumMax;
    public bool Negativ;
    protected int roundNum;

    public virtual void OnGetBuff()
    {
        // Registers itself on the character, and calling this twice lists the buff twice.
        character.buffList.Add(this);
        character.ShowButt(this);
    }

    public virtual void RemoveBuff()
    {
        character.RemoveBuff(this);
    }

    //每回合调用
    public virtual void UpdateBuff()
    {
        roundNum++;
        // With RoundNumMax 3, calls raise roundNum to 1, 2, 3 and the third removes the buff,
        // while -1 skips removal entirely.
        if (RoundNumMax != -1 && roundNum >= RoundNumMax)
        {
            RemoveBuff();
        }
    }
}
