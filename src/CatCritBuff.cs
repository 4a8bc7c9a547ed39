/*
 * Raises a character's crit by a stored amount and removes itself after that character's next
 * attack, through a handler hooked to AfterAttack.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatCritBuff : IBuff
{
    int effectValue;
    public CatCritBuff(ICharacter character, int effectValue)
    {
        this.character = character;
        this.effectValue = effectValue;
        Name = "CatCritBuff";
        RoundNumMax = -1;
    }

    public override void OnGetBuff()
    {
        character.AfterAttack += AfterAttack;

        character.PlusCrit(effectValue);
        base.OnGetBuff();

    }
    public override void RemoveBuff()
    {
        character.AfterAttack -= AfterAttack;
        base.RemoveBuff();

        // Takes back exactly what OnGetBuff added, e.g. PlusCrit(50) then MinusCrit(50), so crit
        // returns to its prior value.
        character.MinusCrit(effectValue);
    }

    public override void UpdateBuff()
    {
    }

    void AfterAttack(ICharacter own, ICharacter targer)
    {
        RemoveBuff();
    }
}
