/// <summary>
/// Static state read across scenes: the player's choices and the match's flags.
/// </summary>
public static class GameConstants
{
    // 0 levels, 1 one against one, 2 practice
    public static int mode;
    // chosen level, 1-based; 0 while none is chosen
    public static int levelNo;
    // chosen fighter and opponent, 1-based
    public static int carNo = 1;
    public static int onevsoneobject = 1;

    public static bool isGameStarted;
    public static bool isGamePause;
    public static bool levelComplete;
    // set when the main menu should open on level selection
    public static bool goingToLevelSelection;
    public static bool isvideoplayed;

    public static bool isGameMusic = true;
    public static bool isGameSound = true;

    // leaving a match for the menu
    public static void ResetAllStatic()
    {
        ResetAllStatic2();
    }

    // restarting a match: its flags go back to their start values, the choices stay
    public static void ResetAllStatic2()
    {
        isGameStarted = false;
        isGamePause = false;
        levelComplete = false;
    }
}
