/// <summary>
/// What the results panel shows: whether the run was won and the coins it paid.
/// </summary>
public class OverArgs
{
    public bool isWin;
    public int allCoins;
}
