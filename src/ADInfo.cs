/// <summary>
/// Store ids of the other games the panels promote.
/// </summary>
public static class ADInfo
{
    public const string link1 = "com.moto.speed.hd.fastrace";
    public const string link2 = "com.fun.drift.car.racing";
    public const string link3 = "com.high.speed.moto.traffic.game";
}
