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
        color = PreviewLabs.PlayerPrefs.GetColor("STR_COLOR" + id, Color.white);
    }

    public bool Locked
    {
        get { return PreviewLabs.PlayerPrefs.GetBool("CarLocked" + id, price > 0); }
        set { PreviewLabs.PlayerPrefs.SetBool("CarLocked" + id, value); }
    }

    public int SpeedLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("SpeedLevel" + id, 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("SpeedLevel" + id, value); }
    }

    public int BrakeLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("BrakeLevel" + id, 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("BrakeLevel" + id, value); }
    }

    public int FuelLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("FuelLevel" + id, 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("FuelLevel" + id, value); }
    }

    public int AccLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("AccLevel" + id, 0); }
        set { PreviewLabs.PlayerPrefs.SetInt("AccLevel" + id, value); }
    }
}
