using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tracks, in all and by group (Scene0 amateur, Scene1 urban, Scene2 club, Scene3
/// professional), and the track chosen.
/// </summary>
public class MapManager : MonoBehaviour
{
    public static MapManager Instance;
    public List<Map> mapList = new List<Map>();
    public List<Map> Scene0 = new List<Map>();
    public List<Map> Scene1 = new List<Map>();
    public List<Map> Scene2 = new List<Map>();
    public List<Map> Scene3 = new List<Map>();
    public Map currentMap;

    private void Awake()
    {
        Instance = this;
        for (int i = 0; i < GameData.mapGroup.Length; i++)
        {
            Map map = new Map(i);
            mapList.Add(map);
            Group(i).Add(map);
        }
    }

    public int Scene0Star { get { return Stars(Scene0); } }

    public int Scene1Star { get { return Stars(Scene1); } }

    public int Scene2Star { get { return Stars(Scene2); } }

    public int Scene3Star { get { return Stars(Scene3); } }

    /// <summary>
    /// The track's position in its group.
    /// </summary>
    public int MapIndex(int id)
    {
        return Group(id).IndexOf(mapList[id]);
    }

    private List<Map> Group(int id)
    {
        return new[] { Scene0, Scene1, Scene2, Scene3 }[GameData.mapGroup[id]];
    }

    private static int Stars(List<Map> maps)
    {
        int stars = 0;
        foreach (Map map in maps)
        {
            stars += map.StarNum;
        }
        return stars;
    }
}
