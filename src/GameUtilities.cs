/*
 * Holds the game's title and two link strings; each static method hands one link to
 * Application.OpenURL, which opens it outside the game.
 */
using UnityEngine;

public static class GameUtilities
{
    public const string GAME_NAME = "Ring Fighters";

    // store addresses
    public static string moreAppsUrl = "https://play.google.com/store/apps/developer?id=RingFightersStudio";
    public static string rateUsUrl = "https://play.google.com/store/apps/details?id=com.ringfighters.game";

    public static void moreAppsLink()
    {
        Application.OpenURL(moreAppsUrl);
    }

    public static void rateUsLink()
    {
        Application.OpenURL(rateUsUrl);
    }
}
