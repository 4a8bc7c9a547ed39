/// <summary>
/// An item in the knapsack is either Consumable or Equip.
/// </summary>
public enum KnapsackItemType
{
    Consumable,
    Equip,
}
