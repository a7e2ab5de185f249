/// <summary>
/// The stars earned and in all of each track group, and the group of the current track.
/// </summary>
public class SelectGameLevelArgs
{
    public int amateurCurrentStar;
    public int amateurAllStar;
    public int urbanCurrentStar;
    public int urbanAllStar;
    public int clubCurrentStar;
    public int clubAllStar;
    public int professionCurrentStar;
    public int professionAllStar;
    public int mapListID;
}
