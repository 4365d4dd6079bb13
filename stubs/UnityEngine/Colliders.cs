// Stand-in for the engine: colliders and Rigidbody, plain shapes placed by their transform (see Physics.cs).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        // Every collider made (scene, clone or prefab); the physics step drops the dead and the assets.
        internal static readonly List<Collider> s_All = new List<Collider>();

        bool m_Enabled = true;
        bool m_IsTrigger;

        protected Collider() { s_All.Add(this); }

        // Switched off, the collider leaves every pair at once: switched on again, it enters them anew.
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled && !value) PhysicsWorld.Forget(this);
                m_Enabled = value;
            }
        }

        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

        // Takes part in physics: alive, enabled, on an active scene object.
        internal bool IsLive { get { return m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy; } }

        // The Rigidbody on the collider's object or the nearest parent that has one.
        internal Rigidbody AttachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_Parent)
                {
                    Rigidbody body = t.m_GameObject.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        // The world shape: a sphere (exact) or, for the other kinds, the axis-aligned box around the turned shape.
        internal abstract Shape WorldShape();

        // The box of local half-size `extents` around local `center`, carried into world space (rotation and scale).
        internal Shape WorldBox(Vector3 center, Vector3 extents)
        {
            Matrix4x4 m = transform.localToWorld;
            Vector3 ax = Abs(m.MultiplyVector(new Vector3(extents.x, 0f, 0f)));
            Vector3 ay = Abs(m.MultiplyVector(new Vector3(0f, extents.y, 0f)));
            Vector3 az = Abs(m.MultiplyVector(new Vector3(0f, 0f, extents.z)));
            return Shape.OfBox(new Bounds(m.MultiplyPoint(center), (ax + ay + az) * 2f));
        }

        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }

    public class BoxCollider : Collider
    {
        Vector3 m_Center;
        Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        internal override Shape WorldShape() { return WorldBox(m_Center, m_Size * 0.5f); }
    }

    public class SphereCollider : Collider
    {
        Vector3 m_Center;
        float m_Radius = 0.5f;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }

        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        // The radius grows with the largest scale of the three axes.
        internal override Shape WorldShape()
        {
            Vector3 s = transform.lossyScale;
            float scale = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            return Shape.Sphere(transform.TransformPoint(m_Center), Math.Abs(m_Radius) * scale);
        }
    }

    // Upright along its local y axis, centred on its object.
    public class CapsuleCollider : Collider
    {
        float m_Radius = 0.5f;
        float m_Height = 2f;

        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        public float height { get { return m_Height; } set { m_Height = value; } }

        internal override Shape WorldShape()
        {
            float r = Math.Abs(m_Radius);
            return WorldBox(Vector3.zero, new Vector3(r, Math.Max(Math.Abs(m_Height) * 0.5f, r), r));
        }
    }

    public class Rigidbody : Component
    {
        internal static readonly List<Rigidbody> s_All = new List<Rigidbody>();

        Vector3 m_Velocity;
        bool m_IsKinematic;
        bool m_UseGravity = true;
        float m_Drag;

        public Rigidbody() { s_All.Add(this); }

        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        // A kinematic body keeps its velocity but is not moved by it.
        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }

        // Kept only: this stand-in has no gravity.
        public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }

        // Each second the velocity loses this fraction of itself.
        public float drag { get { return m_Drag; } set { m_Drag = value < 0f ? 0f : value; } }

        internal bool IsLive { get { return !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy; } }

        internal void Step(float dt)
        {
            if (m_IsKinematic) return;
            m_Velocity = m_Velocity * Math.Max(0f, 1f - m_Drag * dt);
            if (m_Velocity.sqrMagnitude > 0f) transform.position += m_Velocity * dt;
        }
    }
}
