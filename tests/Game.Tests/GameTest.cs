using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh: no objects, time at zero, PlayerPrefs in a new folder, a
/// desktop player that is online.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "pool-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        EngineLoop.Reset();
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        UnityEngine.Random.InitState(1);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
    }

    /// <summary>What the Splash scene keeps for the others: sound, GameData and GC.</summary>
    protected static SoundManager Kept()
    {
        var go = new GameObject("GameData");
        var sound = go.AddComponent<SoundManager>();
        foreach (var f in new[] { "BG", "SFX", "Playing", "Cue", "Balls", "Pot" }) Kit.Set(sound, f, new AudioClip[8]);
        foreach (var f in new[] { "BGAudio", "SFXAudio", "PlayingAudio", "CueAudio", "PotAudio", "BallsAudio" }) Kit.Set(sound, f, go.AddComponent<AudioSource>());
        go.AddComponent<GameData>();
        go.AddComponent<GC>();
        return sound;
    }

    /// <summary>Starts the game as the host does and runs it until the menu is open.</summary>
    protected static void StartMenu(string coins = null)
    {
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        EngineLoop.Frame();
        if (coins != null) PlayerPrefs.SetString("UserCoin", coins);
        EngineLoop.Run(3);
    }

    /// <summary>What the game prints while run runs.</summary>
    protected static string Log(Action run)
    {
        var old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { run(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }
}
