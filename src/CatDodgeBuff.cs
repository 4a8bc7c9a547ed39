/*
 * Adds a stored dodge amount to its character when gained and subtracts that same amount on
 * removal, so dodge ends where it started.
 */
using UnityEngine;
using UnityEngine.UI;


public class CatDodgeBuff : IBuff
{
    int effectValue;
    public CatDodgeBuff(ICharacter character, int effectValue)
    {
        this.character = character;
        this.effectValue = effectValue;
        Name = "CatDodgeBuff";
        // Unlike CatCritBuff's -1, this buff carries a round limit of 3.
        RoundNumMax = 3;
    }

    public override void OnGetBuff()
    {
        base.OnGetBuff();
        character.PlusDodge(effectValue);
    }
    public override void RemoveBuff()
    {
        base.RemoveBuff();
        character.MinusDodge(effectValue);
    }
}
