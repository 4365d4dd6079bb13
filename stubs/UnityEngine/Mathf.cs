// Stand-in for the engine: Mathf and Random, the number helpers the scripts call.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;

        public static float Abs(float f) { return Math.Abs(f); }
        public static int Abs(int value) { return Math.Abs(value); }

        public static float Min(float a, float b) { return a < b ? a : b; }

        public static float Clamp01(float value) { return value < 0f ? 0f : (value > 1f ? 1f : value); }

        public static float Clamp(float value, float min, float max) { return value < min ? min : (value > max ? max : value); }

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

        // Gradient noise on the integer lattice, result in about [0, 1].
        public static float PerlinNoise(float x, float y)
        {
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            float u = Fade(fx), v = Fade(fy);
            float n00 = Grad(x0, y0, fx, fy), n10 = Grad(x0 + 1, y0, fx - 1f, fy);
            float n01 = Grad(x0, y0 + 1, fx, fy - 1f), n11 = Grad(x0 + 1, y0 + 1, fx - 1f, fy - 1f);
            float nx0 = n00 + (n10 - n00) * u, nx1 = n01 + (n11 - n01) * u;
            float n = nx0 + (nx1 - nx0) * v;
            // The result is clamped to 0..1 here, while Unity documents that its noise may fall
            // slightly below 0 or above 1.
            return Clamp01(0.5f + n * 0.7071f);
        }

        static float Fade(float t) { return t * t * t * (t * (t * 6f - 15f) + 10f); }

        static float Grad(int ix, int iy, float dx, float dy)
        {
            uint h = (uint)(ix * 374761393 + iy * 668265263);
            h = (h ^ (h >> 13)) * 1274126177u;
            h ^= h >> 16;
            double angle = (h & 0xFFFF) / 65536.0 * 2.0 * Math.PI;
            return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
        }
    }

    public static class Random
    {
        static System.Random s_Random = new System.Random();

        internal static void Reset(int seed) { s_Random = new System.Random(seed); }

        // The maximum is excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return s_Random.Next(min, max);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so max comes back only through float rounding, unlike
            // Unity, whose float Range includes max.
            return min + (float)s_Random.NextDouble() * (max - min);
        }
    }
}
