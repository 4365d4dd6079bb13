// Stand-in for the engine: Debug writes the log to the console (errors and exceptions to standard error).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        // Every line logged, with its kind; the host and tests may read or clear it.
        internal static readonly System.Collections.Generic.List<string> s_Log = new System.Collections.Generic.List<string>();
        internal static int s_ErrorCount;

        static void Write(string kind, object message, bool error)
        {
            string line = kind + message;
            lock (s_Log)
            {
                s_Log.Add(line);
                if (error) s_ErrorCount++;
            }
            if (error) Console.Error.WriteLine(line);
            else Console.WriteLine(line);
        }

        public static void Log(object message) { Write("", message, false); }

        public static void LogWarning(object message) { Write("Warning: ", message, false); }

        public static void LogError(object message) { Write("Error: ", message, true); }

        public static void LogException(Exception exception) { Write("Exception: ", exception, true); }
    }
}
