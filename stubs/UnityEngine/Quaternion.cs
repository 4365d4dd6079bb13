// Stand-in for the engine: rotations (Quaternion) and the TRS matrix the transform hierarchy composes.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Quaternion rotation math (building, combining, inverting, interpolating and rotating
    /// vectors) together with a 3x4 affine matrix that composes position, rotation and scale into
    /// one transform and inverts it.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // A zero or unnormalised quaternion (the scripts pass new Quaternion(0,0,0,0)) becomes a valid rotation.
        internal Quaternion Normalized()
        {
            float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
            if (m < 1e-6f) return identity;
            return new Quaternion(x / m, y / m, z / m, w / m);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            if (n.sqrMagnitude < 1e-10f) return identity;
            double half = angle * Mathf.Deg2Rad * 0.5;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        // The engine's order: z around the z axis, then x around the x axis, then y around the y axis.
        public static Quaternion Euler(Vector3 euler)
        {
            return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, Vector3.right) * AngleAxis(euler.z, Vector3.forward);
        }

        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = Normalized();
                // Rotation matrix elements of R = Ry * Rx * Rz.
                float m00 = 1 - 2 * (q.y * q.y + q.z * q.z);
                float m01 = 2 * (q.x * q.y - q.z * q.w);
                float m02 = 2 * (q.x * q.z + q.y * q.w);
                float m10 = 2 * (q.x * q.y + q.z * q.w);
                float m11 = 1 - 2 * (q.x * q.x + q.z * q.z);
                float m12 = 2 * (q.y * q.z - q.x * q.w);
                float m22 = 1 - 2 * (q.x * q.x + q.y * q.y);
                float sx = -m12;
                if (sx > 1f) sx = 1f;
                if (sx < -1f) sx = -1f;
                double ex = Math.Asin(sx), ey, ez;
                if (Math.Abs(sx) < 0.99999f)
                {
                    ey = Math.Atan2(m02, m22);
                    ez = Math.Atan2(m10, m11);
                }
                else
                {
                    ez = 0;
                    ey = Math.Atan2(sx * m01, m00);
                }
                return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
            }
            set { this = Euler(value); }
        }

        static float Wrap(double radians)
        {
            float d = (float)(radians * Mathf.Rad2Deg) % 360f;
            if (d < 0f) d += 360f;
            if (d >= 359.9999f) d = 0f;
            return d;
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (n < 1e-10f) return identity;
            return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            return new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t).Normalized();
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 f = fromDirection.normalized, t = toDirection.normalized;
            if (f.sqrMagnitude < 1e-10f || t.sqrMagnitude < 1e-10f) return identity;
            float d = Vector3.Dot(f, t);
            if (d > 0.999999f) return identity;
            if (d < -0.999999f)
            {
                Vector3 axis = Vector3.Cross(Vector3.right, f);
                if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross(Vector3.up, f);
                return AngleAxis(180f, axis);
            }
            Vector3 c = Vector3.Cross(f, t);
            return new Quaternion(c.x, c.y, c.z, 1f + d).Normalized();
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v' = v + 2w(u x v) + 2 u x (u x v), u = (x, y, z)
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }

        public override string ToString() { return string.Format("({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w); }
    }

    // Affine transform matrix (row-major, last row 0 0 0 1) used by Transform to compose parent and local TRS.
    internal struct Matrix4x4
    {
        /// <summary>
        /// Unlike the engine's Matrix4x4, which is a public struct holding all sixteen elements,
        /// this one is internal and keeps only twelve, the top three rows, so no projective matrix
        /// can be held in it.
        /// </summary>
        float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23;

        internal static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            q = q.Normalized();
            Matrix4x4 m;
            m.m00 = (1 - 2 * (q.y * q.y + q.z * q.z)) * s.x;
            m.m01 = (2 * (q.x * q.y - q.z * q.w)) * s.y;
            m.m02 = (2 * (q.x * q.z + q.y * q.w)) * s.z;
            m.m10 = (2 * (q.x * q.y + q.z * q.w)) * s.x;
            m.m11 = (1 - 2 * (q.x * q.x + q.z * q.z)) * s.y;
            m.m12 = (2 * (q.y * q.z - q.x * q.w)) * s.z;
            m.m20 = (2 * (q.x * q.z - q.y * q.w)) * s.x;
            m.m21 = (2 * (q.y * q.z + q.x * q.w)) * s.y;
            m.m22 = (1 - 2 * (q.x * q.x + q.y * q.y)) * s.z;
            m.m03 = pos.x; m.m13 = pos.y; m.m23 = pos.z;
            return m;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 r;
            r.m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20;
            r.m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21;
            r.m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22;
            r.m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m02 * b.m23 + a.m03;
            r.m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20;
            r.m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21;
            r.m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22;
            r.m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m12 * b.m23 + a.m13;
            r.m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20;
            r.m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21;
            r.m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22;
            r.m23 = a.m20 * b.m03 + a.m21 * b.m13 + a.m22 * b.m23 + a.m23;
            return r;
        }

        internal Vector3 MultiplyPoint(Vector3 v)
        {
            return new Vector3(m00 * v.x + m01 * v.y + m02 * v.z + m03,
                               m10 * v.x + m11 * v.y + m12 * v.z + m13,
                               m20 * v.x + m21 * v.y + m22 * v.z + m23);
        }

        internal Vector3 MultiplyVector(Vector3 v)
        {
            return new Vector3(m00 * v.x + m01 * v.y + m02 * v.z,
                               m10 * v.x + m11 * v.y + m12 * v.z,
                               m20 * v.x + m21 * v.y + m22 * v.z);
        }

        internal Matrix4x4 Inverse()
        {
            float c00 = m11 * m22 - m12 * m21, c01 = m02 * m21 - m01 * m22, c02 = m01 * m12 - m02 * m11;
            float c10 = m12 * m20 - m10 * m22, c11 = m00 * m22 - m02 * m20, c12 = m02 * m10 - m00 * m12;
            float c20 = m10 * m21 - m11 * m20, c21 = m01 * m20 - m00 * m21, c22 = m00 * m11 - m01 * m10;
            float det = m00 * c00 + m01 * c10 + m02 * c20;
            Matrix4x4 r;
            if (Math.Abs(det) < 1e-12f)
            {
                r = TRS(Vector3.zero, Quaternion.identity, Vector3.zero);
            }
            else
            {
                float inv = 1f / det;
                r.m00 = c00 * inv; r.m01 = c01 * inv; r.m02 = c02 * inv;
                r.m10 = c10 * inv; r.m11 = c11 * inv; r.m12 = c12 * inv;
                r.m20 = c20 * inv; r.m21 = c21 * inv; r.m22 = c22 * inv;
                r.m03 = 0f; r.m13 = 0f; r.m23 = 0f;
            }
            Vector3 t = r.MultiplyVector(new Vector3(m03, m13, m23));
            r.m03 = -t.x; r.m13 = -t.y; r.m23 = -t.z;
            return r;
        }
    }
}
