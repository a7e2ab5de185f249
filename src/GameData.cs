/// <summary>
/// The fixed data of the trucks and tracks. Trucks and tracks are numbered by their position in
/// these arrays.
/// </summary>
public static class GameData
{
    // Trucks: class, price, and whether the price and the upgrades are paid in coins (true) or
    // tickets (false). A truck with a price starts locked.
    public static CarLevel[] carLevel = { CarLevel.C, CarLevel.B, CarLevel.A, CarLevel.S };
    public static int[] carPrice = { 0, 20000, 30, 60 };
    public static bool[] carCoinsOrDia = { true, true, false, false };

    // Upgrade costs by truck and by the level upgraded from, 0 to 3.
    public static int[][] upMaxSpeed = { new[] { 500, 1000, 2000, 4000 }, new[] { 1000, 2000, 4000, 8000 }, new[] { 2, 4, 6, 8 }, new[] { 4, 8, 12, 16 } };
    public static int[][] upBrake = { new[] { 400, 800, 1600, 3200 }, new[] { 800, 1600, 3200, 6400 }, new[] { 1, 3, 5, 7 }, new[] { 3, 6, 9, 12 } };
    public static int[][] upFuel = { new[] { 300, 600, 1200, 2400 }, new[] { 600, 1200, 2400, 4800 }, new[] { 1, 2, 4, 6 }, new[] { 2, 4, 8, 12 } };
    public static int[][] upAcc = { new[] { 500, 1000, 2000, 4000 }, new[] { 1000, 2000, 4000, 8000 }, new[] { 2, 4, 6, 8 }, new[] { 4, 8, 12, 16 } };

    // Tracks: group (0 amateur, 1 urban, 2 club, 3 professional), scene, mode, the truck class
    // allowed, and the stars needed to unlock.
    public static int[] mapGroup = { 0, 0, 1, 1, 2, 2, 3, 3 };
    public static int[] mapScene = { 0, 1, 2, 3, 0, 1, 2, 3 };
    public static GameMode[] mapMode = { GameMode.Classics, GameMode.LimitTime, GameMode.Classics, GameMode.WeedOut, GameMode.OneVsOne, GameMode.SprintTime, GameMode.Classics, GameMode.LimitTime };
    public static CarLevel[] mapLimitCar = { CarLevel.AnyCar, CarLevel.C, CarLevel.AnyCar, CarLevel.B, CarLevel.AnyCar, CarLevel.A, CarLevel.AnyCar, CarLevel.S };
    public static int[] mapStarLocked = { 0, 3, 0, 6, 0, 9, 0, 12 };
}
