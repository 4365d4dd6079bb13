// Stand-in for the engine: scenes are builders the host registers by build index and name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // The progress of a scene load; it completes on the next frame.
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        bool m_Allow = true;

        public bool isDone { get { return m_Done; } }

        public float progress { get { return m_Done ? 1f : 0.9f; } }

        public bool allowSceneActivation { get { return m_Allow; } set { m_Allow = value; } }
    }
}

namespace UnityEngine.SceneManagement
{
    internal struct Scene
    {
        internal int m_Index;
        internal string m_Name;

        internal string name { get { return m_Name; } }

        internal int buildIndex { get { return m_Index; } }
    }

    public static class SceneManager
    {
        sealed class Entry
        {
            internal int Index;
            internal string Name;
            internal Action Build;
        }

        sealed class Pending
        {
            internal Entry Scene;
            internal AsyncOperation Operation;
        }

        static readonly List<Entry> s_Scenes = new List<Entry>();
        static readonly List<Pending> s_Pending = new List<Pending>();
        static Scene s_Active = new Scene { m_Index = -1, m_Name = "" };

        internal static Scene Active { get { return s_Active; } }

        internal static void Register(int index, string name, Action build)
        {
            s_Scenes.RemoveAll(e => e.Index == index);
            s_Scenes.Add(new Entry { Index = index, Name = name, Build = build });
        }

        internal static void Reset()
        {
            s_Scenes.Clear();
            s_Pending.Clear();
            s_Active = new Scene { m_Index = -1, m_Name = "" };
        }

        static Entry Find(int index, string name)
        {
            foreach (Entry e in s_Scenes)
            {
                if (name == null ? e.Index == index : (e.Name == name || ShortName(e.Name) == name)) return e;
            }
            Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
            return null;
        }

        // "Assets/Scenes/Menu.unity" is the scene "Menu".
        static string ShortName(string path)
        {
            string n = path.Substring(path.LastIndexOf('/') + 1);
            return n.EndsWith(".unity") ? n.Substring(0, n.Length - 6) : n;
        }

        // The load happens at the start of the next frame, as in the engine.
        public static void LoadScene(int sceneBuildIndex) { Queue(Find(sceneBuildIndex, null)); }

        public static void LoadScene(string sceneName) { Queue(Find(0, sceneName)); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Queue(Find(sceneBuildIndex, null)); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(Find(0, sceneName)); }

        static AsyncOperation Queue(Entry scene)
        {
            if (scene == null) return null;
            AsyncOperation op = new AsyncOperation();
            s_Pending.Add(new Pending { Scene = scene, Operation = op });
            return op;
        }

        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0 && s_Pending[0].Operation.allowSceneActivation)
            {
                Pending p = s_Pending[0];
                s_Pending.RemoveAt(0);
                Load(p.Scene.Index, p.Scene.Name, p.Scene.Build);
                p.Operation.m_Done = true;
            }
        }

        internal static bool LoadNow(int index, string name)
        {
            Entry e = Find(index, name);
            if (e == null) return false;
            Load(e.Index, e.Name, e.Build);
            return true;
        }

        // Destroys every root object not kept by DontDestroyOnLoad, runs the builder (Awake and OnEnable after it),
        // then sends OnLevelWasLoaded(index) to every script that has woken (see PlayerLoop.SendToAll).
        static void Load(int index, string name, Action build)
        {
            // Objects an OnDestroy makes while the old scene goes belong to it and go too.
            for (int pass = 0; pass < 8; pass++)
            {
                bool any = false;
                foreach (GameObject go in new List<GameObject>(PlayerLoop.AllGameObjects()))
                {
                    if (go.m_Destroyed || go.m_DontDestroyOnLoad || go.transform.parent != null) continue;
                    PlayerLoop.DestroyNow(go);
                    any = true;
                }
                if (!any) break;
            }
            s_Active = new Scene { m_Index = index, m_Name = ShortName(name ?? "") };
            PlayerLoop.BeginDefer();
            try
            {
                if (build != null) build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                PlayerLoop.EndDefer();
            }
            PlayerLoop.SendToAll("OnLevelWasLoaded", index);
        }
    }
}
