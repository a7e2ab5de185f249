/*
 * Pairs a truck's fixed data, copied from the GameData tables when built, with saved state that
 * the properties read and write in the PlayerPrefs store on every access, keyed by a name plus the
 * id.
 */
using UnityEngine;

/// <summary>
/// A truck: its fixed data from GameData, its saved colour, and its lock and upgrade levels, which
/// are kept in PlayerPrefs.
/// </summary>
public class Car
{
    public int id;
    public Color color;
    public int price;
    public bool CoinsOrDia;
    public CarLevel carLevel;

    public Car(int id)
    {
        this.id = id;
        price = GameData.carPrice[id];
        CoinsOrDia = GameData.carCoinsOrDia[id];
        carLevel = GameData.carLevel[id];
        // Read once here, white if unsaved.
        color = PreviewLabs.PlayerPrefs.GetColor("STR_COLOR" + id, Color.white);
    }

    public bool Locked
    {
        // Unsaved, a priced truck starts locked and a free one unlocked.
        get { return PreviewLabs.PlayerPrefs.GetBool("CarLocked" + id, price > 0); }
        set { PreviewLabs.PlayerPrefs.SetBool("CarLocked" + id, value); }
    }

    public int SpeedLevel
    {
        get { return Get("SpeedLevel"); }
        set { Set("SpeedLevel", value); }
    }

    public int BrakeLevel
    {
        get { return Get("BrakeLevel"); }
        set { Set("BrakeLevel", value); }
    }

    public int FuelLevel
    {
        get { return Get("FuelLevel"); }
        set { Set("FuelLevel", value); }
    }

    public int AccLevel
    {
        get { return Get("AccLevel"); }
        set { Set("AccLevel", value); }
    }

    private int Get(string key)
    {
        // Key SpeedLevel2 for truck 2; unsaved stats read as level 0.
        return PreviewLabs.PlayerPrefs.GetInt(key + id, 0);
    }

    private void Set(string key, int value)
    {
        PreviewLabs.PlayerPrefs.SetInt(key + id, value);
    }
}
