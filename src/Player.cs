using PreviewLabs;

/// <summary>
/// The player's balances and last sign-in claim, kept in PlayerPrefs. A new player has never
/// claimed: the claim date defaults to the first of January 2000.
/// </summary>
public class Player
{
    public int Coins { get { return Get("Coins", 5000); } set { Set("Coins", value); } }

    public int Tickets { get { return Get("Tickets", 5); } set { Set("Tickets", value); } }

    public int Year { get { return Get("Year", 2000); } set { Set("Year", value); } }

    public int Month { get { return Get("Month", 1); } set { Set("Month", value); } }

    public int Day { get { return Get("Day", 1); } set { Set("Day", value); } }

    public int Hour { get { return Get("Hour", 0); } set { Set("Hour", value); } }

    public int Minute { get { return Get("Minute", 0); } set { Set("Minute", value); } }

    public int Second { get { return Get("Second", 0); } set { Set("Second", value); } }

    public int SignDay { get { return Get("SignDay", 0); } set { Set("SignDay", value); } }

    private static int Get(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    private static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }
}
