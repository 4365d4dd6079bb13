// Stand-in for the engine: Application (Quit sets a flag the host reads, OpenURL only prints, a data folder).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        internal static bool s_QuitRequested;

        public static void Quit() { s_QuitRequested = true; }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        // The folder named by UNITY_PERSISTENT_DATA_PATH, else "persistent" under the working directory.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
