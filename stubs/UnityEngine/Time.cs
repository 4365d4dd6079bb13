// Stand-in for the engine: Time, driven by the player loop (PlayerLoop.Step).
namespace UnityEngine
{
    public static class Time
    {
        internal static float s_Time, s_DeltaTime;
        internal static readonly float s_FixedDeltaTime = 0.02f;
        internal static float s_TimeScale = 1f;
        internal static int s_FrameCount;
        internal static bool s_InFixedStep;

        internal static void Reset()
        {
            s_Time = s_DeltaTime = 0f;
            s_TimeScale = 1f;
            s_FrameCount = 0;
            s_InFixedStep = false;
        }

        // Inside FixedUpdate this is the fixed step, as in the engine.
        public static float deltaTime { get { return s_InFixedStep ? s_FixedDeltaTime : s_DeltaTime; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        public static int frameCount { get { return s_FrameCount; } }
    }
}
