// Stand-in for the ad SDK (Wind.Advertisements): the SDK answers a request later, not inside the call. Outcomes wait
// here and reach their listeners from this hidden component's Update on a later frame than the request's.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Wind.Advertisements
{
    internal class WindCallbacks : MonoBehaviour
    {
        private static WindCallbacks runner;
        private static readonly List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

        internal static void Later(Action outcome)
        {
            if (runner == null)
            {
                GameObject host = new GameObject("Wind callbacks");
                DontDestroyOnLoad(host);
                runner = host.AddComponent<WindCallbacks>();
            }
            pending.Add(new KeyValuePair<int, Action>(Time.frameCount, outcome));
        }

        private void Update()
        {
            List<Action> due = new List<Action>();
            foreach (KeyValuePair<int, Action> outcome in pending)
            {
                if (outcome.Key < Time.frameCount)
                {
                    due.Add(outcome.Value);
                }
            }
            pending.RemoveRange(0, due.Count);
            foreach (Action outcome in due)
            {
                outcome();
            }
        }
    }
}
