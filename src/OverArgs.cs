/// <summary>
/// A race's result as the results panel shows it.
/// </summary>
public class OverArgs
{
    public int star;
    public int rank;
    public int minute;
    public int second;
    public int millisecond;
    public float flyTime;
    public int flyCoins;
    public float NosTime;
    public int NosCoins;
    public float safeTime;
    public int safeCoins;
    public int allCoins;
}
