// A plain stand-in for the Unity engine: there is no sound device, so sources print what they
// would play and the microphone records silence.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public enum FFTWindow
	{
		BlackmanHarris
	}

	public class AudioSource : Component
	{
		private float m_Volume = 1;
		private bool m_bIsPlaying;

		public AudioClip clip;
		public float pitch = 1;

		public float volume
		{
			get { return m_Volume; }
			set
			{
				float volume = Math.Clamp(value, 0, 1);
				if (m_Volume != volume)
					Debug.Show(gameObject.name, "volume " + volume.ToString("0.##"));
				m_Volume = volume;
			}
		}

		public void Play()
		{
			if (clip == null)
				return;
			m_bIsPlaying = true;
			Debug.Show(gameObject.name, "sound " + clip.name + " plays (volume " + m_Volume.ToString("0.##") + ", pitch " + pitch + ")");
		}

		public void Stop()
		{
			if (m_bIsPlaying)
				Debug.Show(gameObject.name, "sound " + clip.name + " stops");
			m_bIsPlaying = false;
		}

		public void GetOutputData(float[] samples, int channel)
		{
			Array.Clear(samples);
		}

		public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			Array.Clear(samples);
		}
	}

	public static class Microphone
	{
		// This machine's default input, the one device here
		private const string m_Device = "Default Input";

		public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
		{
			if (!string.IsNullOrEmpty(deviceName) && deviceName != m_Device)
				return null;
			return new AudioClip { name = "Microphone" };
		}
	}
}
