/// <summary>
/// Rewards an ad can grant. Coins, value 0, is the only one.
/// </summary>
public enum AdGetType
{
    Coins
}
