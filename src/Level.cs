/// <summary>
/// A level entry as UILevel shows it.
/// </summary>
public class Level
{
    public int Index;
    public string Name;
    public int Star;
    public bool Lock;
}
