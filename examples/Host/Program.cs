// The start: does the engine player's part and no more. It registers the scenes it knows (0: LoginStart, the game's
// first scene; 1: the main menu's objects), loads scene 0 and runs frames until Application.Quit or the frame count
// given on the command line (default 600 frames of 1/60 s), printing the log as it goes.
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        EngineHost.RegisterScene(0, "LoginStart", () => new GameObject("LoginStart").AddComponent<客户端.LoginStart>());
        EngineHost.RegisterScene(1, "主菜单", MainMenu);
        EngineHost.LoadScene(0);
        int run = EngineHost.RunFrames(frames, 1f / 60f);
        EngineHost.Quit();
        Console.WriteLine("frames run: " + run + ", scene: " + EngineHost.ActiveSceneIndex + " " + EngineHost.ActiveSceneName
            + (EngineHost.QuitRequested ? ", quit by the game" : ""));
        return EngineHost.ErrorCount == 0 ? 0 : 1;
    }

    // Scene 1, the main menu: the objects a scene file would hold, with the scripts the game expects there.
    static void MainMenu()
    {
        var camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
    }
}
