using System;
using System.IO;
using UnityEngine;
using Xunit;

// the tests share the game's statics, PlayerPrefs and the stand-ins: one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh, with PlayerPrefs in the tests' own file, and acts through the
// example's scenes and typed commands as a player would.
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "ring-fighters-tests-" + Environment.ProcessId + ".txt"));
        Scenes.RegisterAll();
    }

    protected GameTest()
    {
        Restart();
        PlayerPrefs.DeleteAll();
        LocalNotification.CancelNotification(1);
        Engine.FlushLog();
        Console.SetOut(output);
    }

    // a new start of the program: what it kept in memory is gone, PlayerPrefs stay
    protected static void Restart()
    {
        Engine.Reset();
        GameConstants.mode = GameConstants.levelNo = 0;
        GameConstants.carNo = GameConstants.onevsoneobject = 1;
        GameConstants.ResetAllStatic();
        GameConstants.goingToLevelSelection = GameConstants.isvideoplayed = false;
        GameConstants.isGameMusic = GameConstants.isGameSound = true;
        MainMenuScript.removeaddsStatus = 0;
        MainMenuScript.needToShow = true;
        Gameplayscript.isloaded = false;
        CheatPartner.inflictorOfPlayer = null;
    }

    protected string Log
    {
        get
        {
            Engine.FlushLog();
            return output.ToString();
        }
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static bool Active(string name) => Find(name).activeInHierarchy;
    protected static string Opponent => "enemy1VS1Players" + GameConstants.onevsoneobject;

    // from the menu to a level's match
    protected static void LevelMatch(int level = 1)
    {
        Run("load MainMenu");
        PlayerPrefs.SetInt("unlocklevel", Math.Max(level, PlayerPrefs.GetInt("unlocklevel")));
        Run("click MainMenuScript Play", "wait 2", "click levelSelection_UI PressedLeveButton_OnClick " + level,
            "click levelSelection_UI StartButton_OnClick", "wait 2", "load Game", "wait 0.1");
    }

    // from the menu to a one-against-one match with the given fighter
    protected static void OneVsOneMatch(int fighter = 1)
    {
        Run("load MainMenu", "click MainMenuScript oneVsOneButton", "wait 2", "click oneVsOne_UI playerSelectButton " + fighter,
            "click oneVsOne_UI fight", "wait 2.1");
    }
}
