// Stand-in for the engine: what a coroutine may yield (Coroutine, WaitForSeconds).
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    // A running coroutine; the player loop resumes it after what it yielded.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_WaitKind;          // 0 next frame, 1 seconds, 2 another coroutine
        internal float m_ResumeAt;
        internal int m_YieldFrame;
        internal Coroutine m_WaitFor;

        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
}
