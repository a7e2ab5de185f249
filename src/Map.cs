using PreviewLabs;

/// <summary>
/// A track: its fixed data from GameData, and the stars and best time earned on it, which are kept
/// in PlayerPrefs.
/// </summary>
public class Map
{
    public int Id;
    public int sceneId;
    public GameMode gameMode;
    public CarLevel limitCar;
    public int StarLocked;

    public Map(int id)
    {
        Id = id;
        sceneId = GameData.mapScene[id];
        gameMode = GameData.mapMode[id];
        limitCar = GameData.mapLimitCar[id];
        StarLocked = GameData.mapStarLocked[id];
    }

    /// <summary>
    /// Locked while fewer stars are earned on all tracks than StarLocked.
    /// </summary>
    public bool Locked
    {
        get { return PlayerManager.Instance.Star < StarLocked; }
    }

    public int StarNum { get { return Get("StarNum"); } set { Set("StarNum", value); } }

    public int BestMinute { get { return Get("BestMinute"); } set { Set("BestMinute", value); } }

    public int BestSecond { get { return Get("BestSecond"); } set { Set("BestSecond", value); } }

    public int BestMillisecond { get { return Get("BestMillisecond"); } set { Set("BestMillisecond", value); } }

    private int Get(string key)
    {
        return PlayerPrefs.GetInt(key + Id, 0);
    }

    private void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key + Id, value);
    }
}
