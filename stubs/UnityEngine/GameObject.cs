// Stand-in for the engine: GameObject (components, active state, tag, layer, Find, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        // Prefabs and other assets: never live, never found, never updated; only cloned.
        internal bool m_IsAsset;
        string m_Tag = "Untagged";

        /// <summary>
        /// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            m_IsAsset = PlayerLoop.BuildingAsset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            PlayerLoop.Register(this);
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public string tag
        {
            get { return m_Tag; }
            // Any non-empty string is kept here, so CompareTag only compares strings, while Unity
            // throws a UnityException when the assigned tag is not defined in the project.
            set { m_Tag = string.IsNullOrEmpty(value) ? "Untagged" : value; }
        }

        public bool CompareTag(string tag) { return m_Tag == tag; }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_IsAsset || m_Destroyed) return false;
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object quietly ignores SetActive in this stub, while Unity throws a
            // MissingReferenceException for it.
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (was != now) PlayerLoop.ActiveChanged(this, now);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + componentType);
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
                return m_Transform.GetType() == componentType ? m_Transform : ReplaceTransform(componentType);
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && !req.m_Type0.IsAbstract && GetComponent(req.m_Type0) == null)
                    AddComponent(req.m_Type0);
            }
            Component c = (Component)Serializer.New(componentType);
            Serializer.FillDefaults(c);
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            PlayerLoop.ComponentAdded(c);
        }

        // A RectTransform (or other Transform kind) takes the place of the plain Transform, keeping pose and hierarchy.
        Transform ReplaceTransform(Type type)
        {
            Transform old = m_Transform;
            Transform t = (Transform)Activator.CreateInstance(type, true);
            t.m_GameObject = this;
            t.CopyPoseFrom(old);
            t.m_Parent = old.m_Parent;
            if (t.m_Parent != null) t.m_Parent.m_Children[IndexOfRef(t.m_Parent.m_Children, old)] = t;
            t.m_Children.AddRange(old.m_Children);
            foreach (Transform child in t.m_Children) child.m_Parent = t;
            old.m_Children.Clear();
            old.m_Destroyed = true;
            m_Components[IndexOfRef(m_Components, old)] = t;
            m_Transform = t;
            return t;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectInChildren(m_Transform, typeof(T), includeInactive, found);
            return found.ToArray();
        }

        static void CollectInChildren<T>(Transform t, Type type, bool includeInactive, List<T> found)
        {
            GameObject go = t.m_GameObject;
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add((T)(object)c);
            foreach (Transform child in t.m_Children) CollectInChildren(child, type, includeInactive, found);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, Messages.NoArgument, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, Messages.NoArgument, options); }

        // Every script on the object whose method of that name takes the value; never reaches an inactive object.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.m_Destroyed && Messages.Call(mb, methodName, value)) received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // A name finds any active object of that name; a path ("A/B/C") walks down from an active object named A.
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rootOnly = name.StartsWith("/");
            string path = rootOnly ? name.Substring(1) : name;
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in PlayerLoop.AllGameObjects())
            {
                if (go.name != first || !go.activeInHierarchy) continue;
                if (rootOnly && go.m_Transform.m_Parent != null) continue;
                if (slash < 0) return go;
                Transform t = go.m_Transform.Find(path.Substring(slash + 1));
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }
    }
}
