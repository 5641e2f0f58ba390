/// <summary>
/// Flags and values that the scripts share. They are static, so they outlive scene loads.
/// </summary>
public static class Constants
{
    public static bool isGameOver, isLevelComplete, levelComplete, FireLocationHit, pausecontroller, heyzep, Fire;
    public static bool cube1Parked, cube2Parked, cube3Parked, cube4Parked;
    public static int DestinationCounter, FuelPad, LevelNumber;
    // The level's limit in seconds, set on level selection.
    public static int Timer;
    // TimeCounter's countdown in seconds.
    public static float Timing;
    // PlayerPrefs key holding the count of unlocked levels.
    public const string Player_Last_Unlock = "Player_Last_Unlock";
}
