// The tests' shared start: a clean game on empty saved progress in a fresh folder, started as the
// example program starts it, the typed commands, and lookups of what the scene holds.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    private static StringWriter log = new StringWriter();

    /// <summary>Starts the program anew on no saved progress; returns what starting printed.</summary>
    public static string Start()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        PreviewLabs.PlayerPrefs.DeleteAll();
        Engine.Reset();
        CarManager.Instance = null;
        PlayerManager.Instance = null;
        SetManager.Instance = null;
        MapManager.Instance = null;
        GameMgr.Instance = null;
        ResManager.Instance = null;
        Console.SetOut(log = new StringWriter());
        Host.Start();
        return log.ToString();
    }

    /// <summary>Runs commands separated by ';' and returns what they printed.</summary>
    public static string Run(string commands)
    {
        log.GetStringBuilder().Clear();
        foreach (string line in commands.Split(';'))
            Host.Run(line.Trim());
        return log.ToString();
    }

    /// <summary>From the menu, buys the first car and races the first map's level (maxLevel unlocked).</summary>
    public static void Race(int level = 1, int maxLevel = 0)
    {
        MapManager.Instance.currentMap.MaxLevel = Math.Max(level, maxLevel);
        MapManager.Instance.currentMap.CurrentLevel = level;
        Run("click btnPlay; click btnSignClose; click btnBuyCar; click btnNext; click btnPlay; wait 1.2");
    }

    /// <summary>Saves a sign-in of that many days, the last one that many seconds ago.</summary>
    public static void SignedAgo(int seconds, int days)
    {
        DateTime t = DateTime.Now.AddSeconds(-seconds);
        (Me.Year, Me.Month, Me.Day, Me.Hour, Me.Minute, Me.Second) = (t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second);
        Me.SignDay = days;
    }

    /// <summary>"View/name": the object so named under that view; "name": the first one, shown first.</summary>
    public static GameObject Obj(string path)
    {
        string[] p = path.Split('/');
        return Engine.Objects.Where(g => g.name == p[^1] && (p.Length == 1 || g.transform.root.name == p[0]))
            .OrderBy(g => !g.activeInHierarchy).First();
    }

    public static bool Shown(string path) => Obj(path).activeInHierarchy;
    public static string Text(string path) => Obj(path).GetComponent<Text>().text;
    public static bool On(string path) => Obj(path).GetComponent<Button>().interactable;
    public static Player Me => PlayerManager.Instance.player;
    public static GameMgr Mgr => GameMgr.Instance;
    public static Map TheMap => MapManager.Instance.currentMap;
    public static RCC_CarControllerV3 Rcc => GameMgr.Instance.playerCarController;
}
