// A stand-in for the Unity engine: audio clips, audio sources and the listener (no sound is made; only the play position is kept).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		float m_Length;

		AudioClip()
		{
		}

		public float length { get { return m_Length; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.m_Length = (float)lengthSamples / frequency;
			return clip;
		}
	}

	public class AudioSource : Behaviour
	{
		AudioClip m_Clip;
		float m_Time;
		bool m_Playing;
		public float pitch = 1f;
		public float volume = 1f;
		public bool loop;

		// Another clip starts at its beginning; the source stops, as Unity's does.
		public AudioClip clip
		{
			get { return m_Clip; }
			set
			{
				if ((object)value == (object)m_Clip)
					return;
				m_Clip = value;
				m_Time = 0f;
				m_Playing = false;
			}
		}

		public float time
		{
			get { return m_Time; }
			set { m_Time = value < 0f ? 0f : value; }
		}

		public bool isPlaying
		{
			get { return m_Playing; }
		}

		public void Play()
		{
			if ((object)m_Clip == null)
				return;
			if (m_Time >= m_Clip.length)
				m_Time = 0f;
			m_Playing = true;
		}

		// Stopping rewinds, as Unity's does.
		public void Stop()
		{
			m_Playing = false;
			m_Time = 0f;
		}

		// Called by the frame loop once a frame for every enabled source on an active object; at the end it rewinds, as Unity's does.
		internal void Advance(float dt)
		{
			if (!m_Playing || (object)m_Clip == null)
				return;
			m_Time += dt;
			if (m_Time >= m_Clip.length) {
				if (loop) {
					m_Time = 0f;
				} else {
					m_Time = 0f;
					m_Playing = false;
				}
			}
		}
	}

	public class AudioListener : Behaviour
	{
		static float s_Volume = 1f;

		public static float volume
		{
			get { return s_Volume; }
			set { s_Volume = value; }
		}
	}
}
