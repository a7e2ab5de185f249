/// <summary>
/// The player's balances and stars.
/// </summary>
public class PlayerManager
{
    private static PlayerManager instance;
    public Player player = new Player();

    public static PlayerManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PlayerManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Stars earned on all tracks.
    /// </summary>
    public int Star
    {
        get { return MapManager.Instance.Scene0Star + MapManager.Instance.Scene1Star + MapManager.Instance.Scene2Star + MapManager.Instance.Scene3Star; }
    }

    /// <summary>
    /// Takes n coins and returns true when the balance holds them; otherwise takes nothing.
    /// </summary>
    public bool GetCoins(int n)
    {
        if (player.Coins < n)
        {
            return false;
        }
        player.Coins -= n;
        return true;
    }

    public bool GetTickets(int n)
    {
        if (player.Tickets < n)
        {
            return false;
        }
        player.Tickets -= n;
        return true;
    }

    public void AddCoins(int n)
    {
        player.Coins += n;
    }

    public void AddTickets(int n)
    {
        player.Tickets += n;
    }
}
