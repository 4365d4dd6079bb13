// Stand-in for the engine: the screen and orthographic cameras (nothing is drawn; points are mapped between spaces).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        const int DefaultWidth = 1920, DefaultHeight = 1080;

        internal static int s_Width = DefaultWidth, s_Height = DefaultHeight;

        // The window's size in pixels; the host sets it with SetResolution.
        public static int width { get { return s_Width; } }

        public static int height { get { return s_Height; } }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            if (width > 0) s_Width = width;
            if (height > 0) s_Height = height;
        }

        internal static void Reset()
        {
            s_Width = DefaultWidth;
            s_Height = DefaultHeight;
        }
    }

    // An orthographic camera looking along its forward: the screen's centre is the camera's position, its height
    // spans twice orthographicSize world units, its width follows the screen's aspect; screen z is the distance
    // along forward. The camera's scale is ignored.
    public class Camera : Behaviour
    {
        internal static readonly List<Camera> s_All = new List<Camera>();

        float m_OrthographicSize = 5f;

        public Camera() { s_All.Add(this); }

        // The enabled camera of an active object tagged MainCamera, else the first enabled one.
        public static Camera main
        {
            get
            {
                s_All.RemoveAll(c => c.m_Destroyed || c.m_GameObject != null && c.m_GameObject.m_IsAsset);
                Camera first = null;
                foreach (Camera c in s_All)
                {
                    if (!c.m_Enabled || c.m_GameObject == null || !c.m_GameObject.activeInHierarchy) continue;
                    if (c.m_GameObject.CompareTag("MainCamera")) return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }

        // Screen pixels per world unit.
        float PixelsPerUnit { get { return Screen.height / (2f * m_OrthographicSize); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            float ppu = PixelsPerUnit;
            return new Vector3(Screen.width * 0.5f + local.x * ppu, Screen.height * 0.5f + local.y * ppu, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float ppu = PixelsPerUnit;
            Vector3 local = new Vector3((position.x - Screen.width * 0.5f) / ppu, (position.y - Screen.height * 0.5f) / ppu, position.z);
            return t.position + t.rotation * local;
        }

        // From the point on the camera's plane, along its forward.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0f)), transform.forward);
        }
    }

    internal static partial class PlayerLoop
    {
        static partial void ResetDisplay()
        {
            Screen.Reset();
            Camera.s_All.Clear();
        }
    }
}
