// Stand-in for the engine: the host's side of the engine (examples/Host and tests call it; the scripts never do).
// Partial: the input and display parts add their setters in their own files.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // The engine's build list: scene `buildIndex` called `name` is made by `build` (new GameObjects, AddComponent,
        // fields set). Awake and OnEnable of what it makes run after it returns, then OnLevelWasLoaded.
        public static void RegisterScene(int buildIndex, string name, Action build) { SceneManager.Register(buildIndex, name, build); }

        // Loads a registered scene at once (the host's first scene); the scripts' own loads wait for the next frame.
        public static bool LoadScene(int buildIndex) { return SceneManager.LoadNow(buildIndex); }

        public static int ActiveSceneIndex { get { return SceneManager.Active.buildIndex; } }

        public static string ActiveSceneName { get { return SceneManager.Active.name; } }

        // Builds a prefab: every GameObject made inside `build` is an asset (never live, never found, no Awake);
        // what build returns is registered under `path` for Resources.Load and returned for serialized fields.
        public static GameObject RegisterPrefab(string path, Func<GameObject> build)
        {
            bool was = PlayerLoop.BuildingAsset;
            PlayerLoop.BuildingAsset = true;
            GameObject prefab;
            try
            {
                prefab = build();
            }
            finally
            {
                PlayerLoop.BuildingAsset = was;
            }
            if (path != null) Resources.Register(path, prefab);
            return prefab;
        }

        // Any other asset (a Sprite, an AudioClip ...) under a Resources path.
        public static void RegisterResource(string path, Object asset) { Resources.Register(path, asset); }

        // Makes scene objects outside a scene load, with Awake and OnEnable after `build` returns (fields set first).
        public static void Build(Action build)
        {
            PlayerLoop.BeginDefer();
            try
            {
                build();
            }
            finally
            {
                PlayerLoop.EndDefer();
            }
        }

        // Sets a field by name, private and inherited ones too, as the inspector sets a serialized field.
        public static void SetField(object target, string fieldName, object value) { Serializer.SetField(target, fieldName, value); }

        // Runs one frame of `deltaTime` seconds (unscaled).
        public static void Frame(float deltaTime) { PlayerLoop.Step(deltaTime); }

        // Runs frames until `count` have run or Application.Quit was called; returns the number run.
        public static int RunFrames(int count, float deltaTime)
        {
            int n = 0;
            while (n < count && !Application.s_QuitRequested)
            {
                PlayerLoop.Step(deltaTime);
                n++;
            }
            return n;
        }

        public static bool QuitRequested { get { return Application.s_QuitRequested; } }

        // The end of the run: OnApplicationQuit to every live script, once.
        public static void Quit() { PlayerLoop.SendQuit(); }

        // Lines logged through Debug (and print), and how many of them were errors or exceptions.
        public static IList<string> Log { get { return Debug.s_Log; } }

        public static int ErrorCount { get { return Debug.s_ErrorCount; } }

        // A fresh world for the next test: no objects, scenes, resources, timers, log, quit flag; time at zero.
        public static void Reset()
        {
            PlayerLoop.ResetAll();
            SceneManager.Reset();
            Resources.Reset();
            Messages.Clear();
            Application.s_QuitRequested = false;
            lock (Debug.s_Log)
            {
                Debug.s_Log.Clear();
                Debug.s_ErrorCount = 0;
            }
        }

        // Seeds Random, for a run that repeats.
        public static void SeedRandom(int seed) { Random.Reset(seed); }
    }
}
