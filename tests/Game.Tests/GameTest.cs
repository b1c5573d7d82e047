using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh player: the repo root as working folder, empty PlayerPrefs in a new
/// temporary folder, no objects, the ad network ready and watched to the end.
/// </summary>
public abstract class GameTest : IDisposable
{
    static bool registered;
    readonly string data;

    protected GameTest()
    {
        Directory.SetCurrentDirectory(RepoRoot());
        data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        PlayerPrefs.Reset(data);
        Engine.Reset();
        Screen.width = 1920;
        Screen.height = 1080;
        Advertisement.isReady = true;
        Advertisement.showResult = ShowResult.Finished;
        UnityEngine.Random.InitState(1);
        if (!registered) { Scenes.Register(); registered = true; }
    }

    static string RepoRoot([CallerFilePath] string here = "")
    {
        string dir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
        if (Directory.Exists(Path.Combine(dir, "Assets"))) return dir;
        for (dir = AppContext.BaseDirectory; !Directory.Exists(Path.Combine(dir, "Assets")); ) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>Loads the scene as the player would at launch, and runs its first frames.</summary>
    protected static void Start(int scene)
    {
        Engine.LoadNow(scene);
        Engine.Run(0.1f);
    }

    /// <summary>What the game prints (Debug.Log, URLs, Android calls) while act runs.</summary>
    protected static string Output(Action act)
    {
        TextWriter old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { act(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    protected static GameObject Find(string path) { return Host.Find(path); }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(data, true); } catch (IOException) { }
    }
}
