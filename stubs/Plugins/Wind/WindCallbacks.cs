// Stand-in for the ad SDK (Wind.Advertisements): the SDK answers a request later, not inside the call. Outcomes wait
// here and reach their listeners from this hidden component's Update on a later frame than the request's.
using System;
using UnityEngine;

namespace Wind.Advertisements
{
    internal class WindCallbacks : MonoBehaviour
    {
        private static WindCallbacks runner;
        private static readonly cn.bmob.http.BmobRequestQueue pending = new cn.bmob.http.BmobRequestQueue();

        internal static void Later(Action outcome)
        {
            if (runner == null)
            {
                GameObject host = new GameObject("Wind callbacks");
                DontDestroyOnLoad(host);
                runner = host.AddComponent<WindCallbacks>();
            }
            pending.Add(outcome);
        }

        private void Update()
        {
            pending.RunPending();
        }
    }
}
