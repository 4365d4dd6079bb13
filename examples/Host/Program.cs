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
        MainMenuScene.Register();
        EngineHost.LoadScene(0);
        int run = EngineHost.RunFrames(frames, 1f / 60f);
        EngineHost.Quit();
        Console.WriteLine("frames run: " + run + ", scene: " + EngineHost.ActiveSceneIndex + " " + EngineHost.ActiveSceneName
            + (EngineHost.QuitRequested ? ", quit by the game" : ""));
        return EngineHost.ErrorCount == 0 ? 0 : 1;
    }
}
