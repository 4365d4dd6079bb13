// Stand-in for the engine: audio as plain data (nothing is heard); a clip holds no sound and lasts no time.

namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic = 0,
        Custom = 2
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] float m_MaxDistance = 500f;
        [SerializeField] AudioRolloffMode m_RolloffMode = AudioRolloffMode.Logarithmic;
        [SerializeField] float m_SpatialBlend;
        bool m_Playing;
        int m_StartFrame;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = value; }
        }

        public float maxDistance
        {
            get { return m_MaxDistance; }
            set { m_MaxDistance = value; }
        }

        public AudioRolloffMode rolloffMode
        {
            get { return m_RolloffMode; }
            set { m_RolloffMode = value; }
        }

        public float spatialBlend
        {
            get { return m_SpatialBlend; }
            set { m_SpatialBlend = Mathf.Clamp01(value); }
        }

        // A clip lasts no time here: playing from Play to the end of that frame (or Stop).
        public bool isPlaying { get { return m_Playing && m_Clip != null && m_StartFrame == Time.frameCount; } }

        public void Play()
        {
            m_Playing = true;
            m_StartFrame = Time.frameCount;
        }

        public void Stop() { m_Playing = false; }
    }
}
