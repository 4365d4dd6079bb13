// Stand-in for the engine: Resources.Load from what the host registered; unregistered art is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

        internal static void Register(string path, Object asset) { s_Registered[path] = asset; }

        internal static void Reset()
        {
            s_Registered.Clear();
            s_Placeholders.Clear();
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        // A registered prefab (or the component of the asked type on it); for an art type (Sprite, AudioClip, Texture,
        // Material ...) nobody registered, a blank one named after the path; else null, as for a missing asset.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            Object found;
            if (s_Registered.TryGetValue(path, out found) && Object.IsAlive(found))
            {
                if (type.IsInstanceOfType(found)) return found;
                GameObject go = found as GameObject;
                if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
                return null;
            }
            if (type == typeof(Object) || type.IsAbstract || !typeof(Object).IsAssignableFrom(type)
                || typeof(GameObject).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type)) return null;
            string key = type.FullName + "|" + path;
            if (!s_Placeholders.TryGetValue(key, out found))
            {
                try
                {
                    found = (Object)Activator.CreateInstance(type, true);
                }
                catch (MissingMethodException)
                {
                    return null;
                }
                found.name = path.Substring(path.LastIndexOf('/') + 1);
                s_Placeholders[key] = found;
            }
            return found;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
    }
}
