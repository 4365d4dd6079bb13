// Stand-in for the engine: input, a state the host sets through EngineHost (PressKey ...); per-frame flags clear after each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Tab = 9,
        Escape = 27,
        Space = 32,
        Alpha1 = '1',
        Alpha2 = '2',
        Alpha3 = '3',
        Alpha4 = '4',
        Alpha5 = '5',
        Alpha6 = '6',
        Alpha7 = '7',
        Alpha8 = '8',
        Alpha9 = '9',
        A = 'a',
        B = 'b',
        D = 'd',
        F = 'f',
        L = 'l',
        S = 's',
        W = 'w',
        UpArrow = 256,
        DownArrow,
        RightArrow,
        LeftArrow,
        LeftShift,
        Mouse0,
        Mouse1,
        Mouse2
    }

    // A default Touch reads as Began, the first phase.
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3
    }

    public struct Touch
    {
        internal int m_FingerId;
        internal Vector2 m_Position;
        internal TouchPhase m_Phase;

        public int fingerId { get { return m_FingerId; } }

        public Vector2 position { get { return m_Position; } }

        public TouchPhase phase { get { return m_Phase; } }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        internal static readonly List<Touch> s_Touches = new List<Touch>();
        internal static Vector3 s_MousePosition;
        static bool s_MultiTouch = true;

        // Held now (a mouse button too, as Mouse0..Mouse2).
        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }

        // Pressed during this frame.
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

        // Released during this frame.
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        // The value the host gave the axis (-1..1); 0 for one it never set.
        public static float GetAxis(string axisName)
        {
            float v;
            return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        // In screen pixels, from the bottom left.
        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static int touchCount { get { return s_Touches.Count; } }

        public static Touch[] touches { get { return s_Touches.ToArray(); } }

        public static Touch GetTouch(int index) { return s_Touches[index]; }

        // Kept only: every touch the host gives is reported.
        public static bool multiTouchEnabled { get { return s_MultiTouch; } set { s_MultiTouch = value; } }

        // After each frame: presses and releases are old news; a touch that began now stands still; an ended touch
        // goes.
        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            s_Touches.RemoveAll(t => t.m_Phase == TouchPhase.Ended);
            for (int i = 0; i < s_Touches.Count; i++)
            {
                Touch t = s_Touches[i];
                t.m_Phase = TouchPhase.Stationary;
                s_Touches[i] = t;
            }
        }

        internal static void Reset()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_Axes.Clear();
            s_Touches.Clear();
            s_MousePosition = Vector3.zero;
            s_MultiTouch = true;
        }
    }

    // The host's side of input. What is set before a frame is what the scripts read during it. (The screen's size
    // is set with Screen.SetResolution.)
    public static partial class EngineHost
    {
        // The key goes down: GetKeyDown for the next frame, GetKey until ReleaseKey.
        public static void PressKey(KeyCode key)
        {
            if (Input.s_Held.Add(key)) Input.s_Down.Add(key);
        }

        // The key comes up: GetKeyUp for the next frame.
        public static void ReleaseKey(KeyCode key)
        {
            if (Input.s_Held.Remove(key)) Input.s_Up.Add(key);
        }

        // The value GetAxis(name) gives until it is set again, clamped to -1..1.
        public static void SetAxis(string name, float value) { Input.s_Axes[name] = Mathf.Clamp(value, -1f, 1f); }

        // The cursor in screen pixels; like Unity's Input.mousePosition it has no depth (z is 0).
        public static void SetMousePosition(Vector3 position) { Input.s_MousePosition = new Vector3(position.x, position.y, 0f); }

        // A finger touches the screen at `position` (pixels): phase Began for the next frame, then Stationary.
        public static void BeginTouch(int fingerId, Vector2 position)
        {
            Input.s_Touches.RemoveAll(t => t.m_FingerId == fingerId);
            Input.s_Touches.Add(new Touch { m_FingerId = fingerId, m_Position = position, m_Phase = TouchPhase.Began });
        }

        // The finger lifts: phase Ended for the next frame, then the touch is gone.
        public static void EndTouch(int fingerId)
        {
            int i = Input.s_Touches.FindIndex(t => t.m_FingerId == fingerId && t.m_Phase != TouchPhase.Ended);
            if (i < 0) return;
            Touch touch = Input.s_Touches[i];
            touch.m_Phase = TouchPhase.Ended;
            Input.s_Touches[i] = touch;
        }
    }

    internal static partial class PlayerLoop
    {
        static partial void EndOfFrame() { Input.EndFrame(); }

        static partial void ResetInput() { Input.Reset(); }
    }
}
