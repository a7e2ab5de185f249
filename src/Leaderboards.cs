/// <summary>
/// Leaderboard numbers.
/// </summary>
public static class Leaderboards
{
    public const int CLASSIC = 1;
}
