// Replacement for the cloud back end's debug log (cn.bmob.tools): the registered logger is told of every request and its outcome.
using System;

namespace cn.bmob.tools
{
    public static class BmobDebug
    {
        private static Action<object> logger;

        public static void Register(Action<object> log)
        {
            logger = log;
        }

        internal static void Log(object message)
        {
            if (logger != null)
            {
                logger("[Bmob] " + message);
            }
        }
    }
}
