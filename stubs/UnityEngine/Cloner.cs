// Stand-in for the engine: Instantiate's copy of a whole hierarchy, every component and its fields.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool hasParent, Vector3 position, Quaternion rotation, bool setPose)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component) source = ((Component)original).m_GameObject;
            if (source == null)
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            List<Component> sources = new List<Component>();
            PlayerLoop.BeginDefer();
            try
            {
                GameObject root = CloneTree(source.m_Transform, null, map, sources);
                root.name = source.name + "(Clone)";
                foreach (Component c in sources)
                {
                    Serializer.CopyFields(c, map[c], map);
                    Serializer.FillDefaults(map[c]);
                }
                Transform rt = root.m_Transform;
                if (hasParent && parent != null) rt.SetParent(parent, false);
                if (setPose)
                {
                    rt.position = position;
                    rt.rotation = rotation;
                }
                else if (!hasParent || parent == null)
                {
                    rt.localPosition = source.m_Transform.position;
                    rt.localRotation = source.m_Transform.rotation;
                }
                Object result;
                return map.TryGetValue(original, out result) ? result : root;
            }
            finally
            {
                PlayerLoop.EndDefer();
            }
        }

        static GameObject CloneTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject from = src.m_GameObject;
            GameObject go = new GameObject(from.name);
            go.m_ActiveSelf = from.m_ActiveSelf;
            go.tag = from.tag;
            go.layer = from.layer;
            Transform t = go.m_Transform;
            if (src.GetType() != typeof(Transform)) t = (Transform)go.AddComponent(src.GetType());
            t.CopyPoseFrom(src);
            if (parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            map[from] = go;
            map[src] = t;
            if (t.GetType() != typeof(Transform)) sources.Add(src);
            foreach (Component c in from.m_Components.ToArray())
            {
                if (c.m_Destroyed || c is Transform) continue;
                Component copy = (Component)Serializer.New(c.GetType());
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)copy).m_Enabled = b.m_Enabled;
                map[c] = copy;
                sources.Add(c);
                go.Attach(copy);
            }
            foreach (Transform child in src.m_Children.ToArray())
            {
                if (!child.m_Destroyed) CloneTree(child, t, map, sources);
            }
            return go;
        }
    }
}
