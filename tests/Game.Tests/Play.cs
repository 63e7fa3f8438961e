using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, on a fresh save folder and a fixed seed.</summary>
public static class Play
{
    public static string SaveDir;

    public static Game Start(int seed = 1)
    {
        SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Game game = Host.Start(SaveDir, seed);
        Engine.Run(2);
        return game;
    }

    /// <summary>Runs frames and fails on any exception the scripts threw.</summary>
    public static void Run(int frames)
    {
        Engine.Run(frames);
        Assert.Empty(Engine.Errors);
    }
}
