using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, on a fresh save folder and a fixed seed, and drives it as a player.</summary>
public static class Play
{
    public const string NewGame = "Canvas/mainMenu/pnl_newGame/";
    public static string SaveDir;

    public static Game Start(int seed = 1, string saveDir = null)
    {
        SaveDir = saveDir ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Game game = Host.Start(SaveDir, seed);
        Run(2);
        return game;
    }

    /// <summary>Starts the game and then scenario 1 under the given company name.</summary>
    public static Game Scenario(string name = "Test Co", int seed = 1)
    {
        Game game = Start(seed);
        Host.Type(NewGame + "scenario/inpt_companyName", name);
        Host.Click(NewGame + "scenario/btn_start");
        Run(5);
        return game;
    }

    /// <summary>Starts the game again on the same save folder and loads its save from the main menu.</summary>
    public static Game Reload()
    {
        Game game = Start(1, SaveDir);
        Host.Click("Canvas/mainMenu/startMenu/btn_loadGame");
        Run(1);
        Host.Click("Canvas/mainMenu/pnl_loadGame/rows/base_row(Clone)/btn_load");
        Run(5);
        return game;
    }

    /// <summary>Ends the day and sleeps through the night into the next morning.</summary>
    public static void NextDay()
    {
        Host.Click("Canvas/mainIntefrace/pnl_time/btnEndWorkday");
        Host.Click("Canvas/mainIntefrace/pnl_endDay/btn_nextDay");
        Run(100);
    }

    /// <summary>Runs frames and fails on any exception the scripts threw.</summary>
    public static void Run(int frames)
    {
        Engine.Run(frames);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>Runs five frames at a time until the condition holds; false if it still fails after the given frames.</summary>
    public static bool RunUntil(Func<bool> done, int frames)
    {
        for (int f = 0; f < frames; f += 5)
        {
            Run(5);
            if (done()) return true;
        }
        return false;
    }
}
