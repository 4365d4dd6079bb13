using System;
using System.IO;
using UnityEngine;

// The engine stand-in is one static world: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Base of the tests that run scripts: a fresh world and a fresh persistent data folder for each test.
public abstract class EngineTest : IDisposable
{
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        EngineHost.Reset();
        Directory.CreateDirectory(DataDir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataDir);
        // The game starts offline and not banned until its online check says otherwise.
        游戏设置.连接状态 = false;
        游戏设置.黑名单 = false;
        // ... with the in-game panels (Tab) closed and the camera at its first zoom, following the player.
        UI管理.是否打开UI = false;
        摄像机.当前相机缩放 = 12;
        摄像机.摄像机方向 = Vector3.zero;
    }

    // Runs frames of 1/60 s.
    protected static void Frames(int count) { EngineHost.RunFrames(count, 1f / 60f); }

    // The player stops: OnApplicationQuit to every live script (sockets and threads close), then a fresh world.
    public void Dispose()
    {
        EngineHost.Quit();
        EngineHost.Reset();
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
