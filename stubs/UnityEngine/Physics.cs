// Stand-in for the engine: plain physics (bodies moved by their velocity, trigger messages, overlap and ray queries).
//
// Each fixed step: every live non-kinematic Rigidbody moves by its velocity (drag damps it; no gravity, no contact
// response); then every overlapping pair of live colliders where one is a trigger and one has a Rigidbody (on its
// object or a parent) gets OnTriggerEnter on the first step, OnTriggerStay on the next ones and OnTriggerExit when
// they part. The message goes to each collider's object, and to its Rigidbody's object when that is another one,
// with the other collider as argument. Colliders of one object or one Rigidbody never pair. A pair whose collider
// is destroyed, disabled (even for a moment between two steps) or on an inactive object is dropped without
// OnTriggerExit; a new Enter follows when it comes back. Shapes: spheres exact, boxes and capsules as the
// axis-aligned box around them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        // Layer 2 ("Ignore Raycast") is left out of a ray without a mask.
        const int DefaultRaycastLayers = ~(1 << 2);

        // Every live collider touching the sphere, triggers included.
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            Shape sphere = Shape.Sphere(position, radius);
            List<Collider> found = new List<Collider>();
            foreach (Collider c in PhysicsWorld.LiveColliders())
            {
                if (sphere.Overlaps(c.WorldShape())) found.Add(c);
            }
            return found.ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.m_Origin, ray.m_Direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        // The nearest collider on a layer of the mask that the ray enters within maxDistance; a collider holding the
        // origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            if (direction.sqrMagnitude < 1e-12f) return false;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            Collider hit = null;
            foreach (Collider c in PhysicsWorld.LiveColliders())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                float d;
                if (c.WorldShape().Ray(origin, dir, out d) && d <= best)
                {
                    best = d;
                    hit = c;
                }
            }
            if (hit == null) return false;
            hitInfo = new RaycastHit(hit, origin + dir * best, best);
            return true;
        }
    }

    public struct Ray
    {
        internal Vector3 m_Origin;
        internal Vector3 m_Direction;

        internal Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        readonly Collider m_Collider;
        readonly Vector3 m_Point;
        readonly float m_Distance;

        internal RaycastHit(Collider collider, Vector3 point, float distance)
        {
            m_Collider = collider;
            m_Point = point;
            m_Distance = distance;
        }

        public Vector3 point { get { return m_Point; } }

        // The transform of the collider's Rigidbody when it has one, else of the collider.
        public Transform transform
        {
            get
            {
                if (m_Collider == null) return null;
                Rigidbody body = m_Collider.AttachedBody;
                return body != null ? body.transform : m_Collider.transform;
            }
        }
    }

    // A world shape: a sphere, or an axis-aligned box.
    internal struct Shape
    {
        internal bool IsSphere;
        internal Vector3 Center;
        internal float Radius;
        internal Bounds Box;

        internal static Shape Sphere(Vector3 center, float radius)
        {
            return new Shape { IsSphere = true, Center = center, Radius = radius, Box = new Bounds(center, Vector3.one * (2f * radius)) };
        }

        internal static Shape OfBox(Bounds box) { return new Shape { Center = box.center, Box = box }; }

        internal bool Overlaps(Shape o)
        {
            if (!Box.Intersects(o.Box)) return false;
            if (IsSphere && o.IsSphere) return (Center - o.Center).sqrMagnitude <= (Radius + o.Radius) * (Radius + o.Radius);
            if (IsSphere) return SphereTouchesBox(Center, Radius, o.Box);
            if (o.IsSphere) return SphereTouchesBox(o.Center, o.Radius, Box);
            return true;
        }

        static bool SphereTouchesBox(Vector3 center, float radius, Bounds box)
        {
            Vector3 nearest = Vector3.Min(Vector3.Max(center, box.min), box.max);
            return (nearest - center).sqrMagnitude <= radius * radius;
        }

        bool Contains(Vector3 p) { return IsSphere ? (p - Center).sqrMagnitude < Radius * Radius : Box.Contains(p); }

        // Where a ray from outside the shape (dir of length 1) enters it.
        internal bool Ray(Vector3 origin, Vector3 dir, out float distance)
        {
            distance = 0f;
            if (Contains(origin)) return false;
            if (IsSphere)
            {
                Vector3 oc = origin - Center;
                float b = Vector3.Dot(oc, dir);
                float disc = b * b - (oc.sqrMagnitude - Radius * Radius);
                if (disc < 0f) return false;
                distance = -b - (float)Math.Sqrt(disc);
                return distance >= 0f;
            }
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 lo = Box.min, hi = Box.max;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                float d = axis == 0 ? dir.x : axis == 1 ? dir.y : dir.z;
                float a = axis == 0 ? lo.x : axis == 1 ? lo.y : lo.z;
                float c = axis == 0 ? hi.x : axis == 1 ? hi.y : hi.z;
                if (Math.Abs(d) < 1e-12f)
                {
                    if (o < a || o > c) return false;
                    continue;
                }
                float t1 = (a - o) / d, t2 = (c - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (near > far || near < 0f) return false;
            distance = near;
            return true;
        }
    }

    // The colliders and bodies of the scene, and the trigger pairs that touched at the last fixed step.
    internal static class PhysicsWorld
    {
        struct Pair : IEquatable<Pair>
        {
            internal Collider A, B;

            public bool Equals(Pair o) { return ReferenceEquals(A, o.A) && ReferenceEquals(B, o.B) || ReferenceEquals(A, o.B) && ReferenceEquals(B, o.A); }

            public override bool Equals(object o) { return o is Pair && Equals((Pair)o); }

            public override int GetHashCode()
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(A) ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(B);
            }
        }

        struct Entry
        {
            internal Collider Collider;
            internal Rigidbody Body;
            internal Shape Shape;
        }

        static List<Pair> s_Touching = new List<Pair>();

        static bool Gone(Component c) { return c.m_Destroyed || c.m_GameObject != null && c.m_GameObject.m_IsAsset; }

        internal static IEnumerable<Collider> LiveColliders()
        {
            Collider.s_All.RemoveAll(Gone);
            foreach (Collider c in Collider.s_All.ToArray())
                if (c.IsLive) yield return c;
        }

        internal static void Step(float dt)
        {
            Rigidbody.s_All.RemoveAll(Gone);
            foreach (Rigidbody body in Rigidbody.s_All.ToArray())
                if (body.IsLive) body.Step(dt);

            List<Entry> live = new List<Entry>();
            foreach (Collider c in LiveColliders()) live.Add(new Entry { Collider = c, Body = c.AttachedBody, Shape = c.WorldShape() });
            // Sweep along x: only boxes whose x ranges meet are tested further.
            List<int> order = new List<int>();
            for (int i = 0; i < live.Count; i++) order.Add(i);
            order.Sort((i, j) => live[i].Shape.Box.min.x != live[j].Shape.Box.min.x ? live[i].Shape.Box.min.x.CompareTo(live[j].Shape.Box.min.x) : i.CompareTo(j));
            // Keyed by the two colliders' places in the list, so messages go in the order the colliders were made.
            List<KeyValuePair<long, Pair>> found = new List<KeyValuePair<long, Pair>>();
            for (int oi = 0; oi < order.Count; oi++)
            {
                Entry a = live[order[oi]];
                float maxX = a.Shape.Box.max.x;
                for (int oj = oi + 1; oj < order.Count && live[order[oj]].Shape.Box.min.x <= maxX; oj++)
                {
                    Entry b = live[order[oj]];
                    if (!a.Collider.isTrigger && !b.Collider.isTrigger) continue;
                    if (a.Body == null && b.Body == null) continue;
                    if (ReferenceEquals(a.Collider.m_GameObject, b.Collider.m_GameObject) || a.Body != null && ReferenceEquals(a.Body, b.Body)) continue;
                    if (!a.Shape.Overlaps(b.Shape)) continue;
                    int first = Math.Min(order[oi], order[oj]), second = Math.Max(order[oi], order[oj]);
                    found.Add(new KeyValuePair<long, Pair>((long)first * live.Count + second, new Pair { A = live[first].Collider, B = live[second].Collider }));
                }
            }
            found.Sort((p, q) => p.Key.CompareTo(q.Key));
            List<Pair> touching = found.ConvertAll(kv => kv.Value);

            HashSet<Pair> before = new HashSet<Pair>(s_Touching);
            HashSet<Pair> now = new HashSet<Pair>(touching);
            List<Pair> old = s_Touching;
            s_Touching = touching;
            foreach (Pair p in old)
            {
                if (!now.Contains(p) && p.A.IsLive && p.B.IsLive) Send(p, "OnTriggerExit");
            }
            foreach (Pair p in touching.ToArray()) Send(p, before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
        }

        internal static void Forget(Collider c) { s_Touching.RemoveAll(p => ReferenceEquals(p.A, c) || ReferenceEquals(p.B, c)); }

        static void Send(Pair p, string message)
        {
            SendTo(p.A, p.B, message);
            SendTo(p.B, p.A, message);
        }

        static void SendTo(Collider self, Collider other, string message)
        {
            if (!self.IsLive || !other.IsLive) return;
            GameObject go = self.m_GameObject;
            PlayerLoop.SendToObject(go, message, other);
            Rigidbody body = self.AttachedBody;
            if (body != null && !ReferenceEquals(body.m_GameObject, go) && self.IsLive && other.IsLive && body.IsLive)
                PlayerLoop.SendToObject(body.m_GameObject, message, other);
        }

        internal static void Reset()
        {
            Collider.s_All.Clear();
            Rigidbody.s_All.Clear();
            s_Touching = new List<Pair>();
        }
    }

    internal static partial class PlayerLoop
    {
        static partial void StepPhysics(float dt) { PhysicsWorld.Step(dt); }

        static partial void ResetPhysics() { PhysicsWorld.Reset(); }
    }
}
