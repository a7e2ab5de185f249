/// <summary>
/// A track as the track list shows it; index is its position in its group.
/// </summary>
public class MapArgs
{
    public int id;
    public int index;
    public int sceneId;
    public int gameMode;
    public int limitCar;
    public bool locked;
    public int star;
    public int bestMin;
    public int bestSecond;
    public int bestMillisecond;
    public int lockedStarNum;
    public bool isPlay;
}
