/// <summary>
/// Holds the player's data and adds or spends coins from it.
/// </summary>
public class PlayerManager
{
    public static PlayerManager Instance;

    public Player player = new Player();

    public PlayerManager()
    {
        Instance = this;
    }

    public void AddCoins(int num)
    {
        player.Coins += num;
    }

    /// <summary>
    /// Spends only when the balance covers num, e.g. 50 coins pay for 50 but not 51; on failure
    /// nothing changes.
    /// </summary>
    public bool GetCoins(int num)
    {
        if (num <= player.Coins)
        {
            player.Coins -= num;
            return true;
        }
        return false;
    }

}
