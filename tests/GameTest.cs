using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh start of the program: PlayerPrefs in memory and empty, Random seeded, the game's
/// static lists as a new process has them. The game runs through the host's scene builder and commands.
/// </summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.UseFile(null);
        UnityEngine.Random.InitState(7);
        AdsManager.rewardAdsReady = true;
        Application.systemLanguage = SystemLanguage.English;
        Input.mousePosition = new Vector3(400, 640);
        Console.SetOut(output);
    }

    protected static GameController Game { get { return GameController.instance; } }
    protected static UIController UI { get { return UIController.instance; } }

    /// <summary>Starts the program anew (its static lists as a new process has them) and lets the first frames run.</summary>
    protected void Start()
    {
        TheGround.theGroundlist.Clear();
        TheGround.createList.Clear();
        MemoryPool.PoolList.Clear();
        GameController.startScore = 0;
        GameController.isAddEX = false;
        Program.Start(null);
        Run("frames 2");
    }

    /// <summary>Runs host commands; returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        return Said(() => { foreach (var c in commands) Program.Run(c); });
    }

    /// <summary>What the game and its stand-ins printed while the action ran.</summary>
    protected string Said(Action action)
    {
        output.GetStringBuilder().Clear();
        action();
        return output.ToString();
    }

    /// <summary>The text that `show` prints for the path, or null when it isn't shown.</summary>
    protected string Shown(string path)
    {
        string line = Run("show").Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.StartsWith(path + ": "));
        return line?.Substring(path.Length + 2);
    }

    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    protected void StartRun(float seconds)
    {
        Run("click UIController.StartGame", "wait " + seconds);
    }
}
