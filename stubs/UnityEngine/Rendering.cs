// Stand-in for the engine: art and renderers (Sprite, Material, SpriteRenderer, LineRenderer, Light, ParticleSystem,
// QualitySettings) as plain data; nothing is drawn.
using System;

namespace UnityEngine
{
    public sealed class Sprite : Object { }

    public class Material : Object
    {
        Color m_Color = new Color(1f, 1f, 1f, 1f);

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material m_Material;
        bool m_OwnMaterial;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        // The material asset as assigned, shared with every renderer that draws with it.
        public Material sharedMaterial
        {
            get { return m_Material; }
            set { m_Material = value; m_OwnMaterial = false; }
        }

        // As in the engine, the first read gives the renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!m_OwnMaterial && m_Material != null) { m_Material = Instantiate(m_Material); m_OwnMaterial = true; }
                return m_Material;
            }
            set { m_Material = value; m_OwnMaterial = false; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = new Color(1f, 1f, 1f, 1f);

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public sealed class LineRenderer : Renderer
    {
        // A new line has two points, as in the engine.
        Vector3[] m_Positions = { Vector3.zero, Vector3.forward };

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            m_Positions[index] = position;
        }

        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    public sealed class Light : Behaviour
    {
        float m_Intensity = 1f;

        public float intensity
        {
            get { return m_Intensity; }
            set { m_Intensity = value; }
        }
    }

    // Nothing is drawn, so playing changes nothing the scripts read.
    public sealed class ParticleSystem : Component
    {
        public void Play() { }
    }

    public static class QualitySettings
    {
        // The engine's six default levels; the player starts at the highest.
        const int Levels = 6;
        static int s_Level = Levels - 1;

        public static int GetQualityLevel() { return s_Level; }

        public static void SetQualityLevel(int index) { s_Level = Math.Max(0, Math.Min(index, Levels - 1)); }
    }
}
