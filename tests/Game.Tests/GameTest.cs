using System;
using System.IO;
using UnityEngine;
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
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
    }
}
