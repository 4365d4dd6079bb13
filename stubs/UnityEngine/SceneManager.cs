// Stand-in for the engine: scenes are builders the host registers by build index and name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // What LoadSceneAsync returns; the load happens on the next frame.
    public class AsyncOperation : YieldInstruction { }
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

        static readonly List<Entry> s_Scenes = new List<Entry>();
        static readonly List<Entry> s_Pending = new List<Entry>();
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
                if (name == null ? e.Index == index : e.Name == name) return e;
            }
            Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings.");
            return null;
        }

        // The load happens at the start of the next frame, as in the engine.
        public static void LoadScene(int sceneBuildIndex) { Queue(Find(sceneBuildIndex, null)); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Queue(Find(sceneBuildIndex, null)); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Queue(Find(0, sceneName)); }

        static AsyncOperation Queue(Entry scene)
        {
            if (scene == null) return null;
            s_Pending.Add(scene);
            return new AsyncOperation();
        }

        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                Entry e = s_Pending[0];
                s_Pending.RemoveAt(0);
                Load(e.Index, e.Name, e.Build);
            }
        }

        internal static bool LoadNow(int index)
        {
            Entry e = Find(index, null);
            if (e == null) return false;
            Load(e.Index, e.Name, e.Build);
            return true;
        }

        // Destroys every root object not kept by DontDestroyOnLoad, runs the builder (Awake and OnEnable after it),
        // then sends OnLevelWasLoaded(index) to every script that has woken on an active object (see PlayerLoop.SendToAll).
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
            s_Active = new Scene { m_Index = index, m_Name = name ?? "" };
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
            PlayerLoop.SendToAll("OnLevelWasLoaded", index, true);
        }
    }
}
