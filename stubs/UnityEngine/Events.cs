// Stand-in for the engine: UnityEvent and UnityAction (listeners added at run time, called in order by Invoke).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        // The run-time listeners (UnityAction or UnityAction<T0>), in the order they were added.
        internal readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void Add(Delegate call)
        {
            if (call == null) throw new ArgumentNullException("call");
            m_Calls.Add(call);
        }

        internal void Remove(Delegate call) { m_Calls.RemoveAll(c => c.Equals(call)); }

        // A listener added or removed during Invoke takes effect from the next Invoke.
        internal Delegate[] Snapshot() { return m_Calls.ToArray(); }

        public void RemoveAllListeners() { m_Calls.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }

        public void RemoveListener(UnityAction call) { Remove(call); }

        public void Invoke()
        {
            foreach (Delegate call in Snapshot()) ((UnityAction)call)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in Snapshot()) ((UnityAction<T0>)call)(arg0);
        }
    }
}
