// Replacement for the cloud back end's request layer (cn.bmob.http): requests wait here and are answered on a later
// frame, when BmobUnity.Update runs them; a request made while answering waits for the next frame.
using System;
using System.Collections.Generic;

namespace cn.bmob.http
{
    internal class BmobRequestQueue
    {
        private List<Action> pending = new List<Action>();

        internal void Add(Action request)
        {
            pending.Add(request);
        }

        internal void RunPending()
        {
            List<Action> due = pending;
            pending = new List<Action>();
            foreach (Action request in due)
            {
                request();
            }
        }
    }
}
