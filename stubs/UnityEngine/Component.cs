// Stand-in for the engine: Component, Behaviour and MonoBehaviour (scheduling by name, coroutines, print).
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        // Null for a script made with `new` (it has no object).
        public GameObject gameObject { get { return m_GameObject; } }

        // A destroyed component's transform throws, as in the engine.
        public Transform transform
        {
            get
            {
                if (m_Destroyed) throw new NullReferenceException("transform: the " + GetType().Name + " was destroyed.");
                return m_GameObject != null ? m_GameObject.m_Transform : null;
            }
        }

        internal override string GetName() { return m_GameObject != null ? m_GameObject.name : base.GetName(); }

        internal override void SetName(string value)
        {
            if (m_GameObject != null) m_GameObject.name = value;
            else base.SetName(value);
        }

        public string tag
        {
            get { return Owner("tag").tag; }
            set { Owner("tag").tag = value; }
        }

        /// <summary>
        /// Of the component lookups only GetComponent and GetComponentsInChildren are here; Unity's
        /// Component also has GetComponents, GetComponentInChildren and GetComponentInParent.
        /// </summary>
        public T GetComponent<T>() { return Owner("GetComponent").GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>() { return Owner("GetComponentsInChildren").GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Owner("GetComponentsInChildren").GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { Owner("SendMessage").SendMessage(methodName); }

        public void SendMessage(string methodName, object value) { Owner("SendMessage").SendMessage(methodName, value); }

        public void SendMessage(string methodName, SendMessageOptions options) { Owner("SendMessage").SendMessage(methodName, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { Owner("SendMessage").SendMessage(methodName, value, options); }

        GameObject Owner(string member)
        {
            if (m_GameObject == null || m_Destroyed)
                throw new NullReferenceException(member + ": the " + GetType().Name + " has no GameObject (made with new, or destroyed).");
            return m_GameObject;
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                PlayerLoop.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Lifecycle state kept by the player loop.
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_Live;

        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 0.00001f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
            PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        /// <summary>
        /// Only the named form; Unity's CancelInvoke() with no argument, which cancels every Invoke
        /// on the script, is absent here.
        /// </summary>
        public void CancelInvoke(string methodName) { PlayerLoop.CancelInvoke(this, methodName); }

        /// <summary>
        /// Only the IEnumerator form; Unity also has StartCoroutine(string) and StopAllCoroutines.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }

        public void StopCoroutine(Coroutine routine) { PlayerLoop.StopCoroutine(routine); }

        public static void print(object message) { Debug.Log(message); }
    }
}
