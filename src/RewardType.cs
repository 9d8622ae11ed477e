/// <summary>
/// What a rewarded ad grants once it has been watched; AppLovinListener keeps the pending one.
/// </summary>
public enum RewardType
{
    None,
    Money,
    Employees,
    Buildings,
    Improves,
    Upgrades
}
