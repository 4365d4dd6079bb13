// Replacement for the cloud back end's request layer (cn.bmob.http): requests wait here and are answered on a later
// frame than the one they were made in, when BmobUnity.Update runs them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace cn.bmob.http
{
    internal class BmobRequestQueue
    {
        private List<KeyValuePair<int, Action>> pending = new List<KeyValuePair<int, Action>>();

        internal void Add(Action request)
        {
            pending.Add(new KeyValuePair<int, Action>(Time.frameCount, request));
        }

        internal void RunPending()
        {
            List<Action> due = new List<Action>();
            foreach (KeyValuePair<int, Action> request in pending)
            {
                if (request.Key < Time.frameCount)
                {
                    due.Add(request.Value);
                }
            }
            pending.RemoveRange(0, due.Count);
            foreach (Action request in due)
            {
                request();
            }
        }
    }
}
