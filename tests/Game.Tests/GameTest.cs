using System;
using System.IO;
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
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets", "Resources"))) dir = Path.GetDirectoryName(dir);
        Directory.SetCurrentDirectory(dir);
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

    /// <summary>Loads the scene as the player would at launch, and runs its first frames.</summary>
    protected static void Start(int scene)
    {
        Engine.LoadNow(scene);
        Engine.Run(0.1f);
    }

    protected static GameObject Find(string path) { return Host.Find(path); }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(data, true); } catch (IOException) { }
    }
}
