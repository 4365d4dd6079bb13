// Stand-in for the engine: Animator as a parameter store (no states play); what SetBool / SetTrigger store, GetBool reads back.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { m_Bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return m_Bools.TryGetValue(name, out value) && value;
        }

        // A trigger stays set (no state machine consumes it here); GetBool reads it.
        public void SetTrigger(string name) { m_Bools[name] = true; }
    }
}
