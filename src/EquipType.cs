/// <summary>
/// Two equipment kinds, Weapon and Armor, as named values.
/// </summary>
public enum EquipType
{
    Weapon,
    Armor,
}
