// A plain stand-in for the Unity engine: named clips that only have a length.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Component
	{
		private Dictionary<string, float> m_Lengths = new Dictionary<string, float>();
		private string m_Clip;
		private float m_StartTime;

		// A looping clip has an infinite length
		public void AddClip(string name, float length)
		{
			m_Lengths[name] = length;
		}

		public bool isPlaying
		{
			get { return m_Clip != null && Time.time - m_StartTime < m_Lengths[m_Clip]; }
		}

		public void Play(string animation)
		{
			if (!m_Lengths.ContainsKey(animation))
			{
				Debug.Show(gameObject.name, "no animation " + animation);
				return;
			}
			// A clip that is already playing is not restarted
			if (animation == m_Clip && isPlaying)
				return;
			m_Clip = animation;
			m_StartTime = Time.time;
			Debug.Show(gameObject.name, "animation " + animation);
		}

		// There is no blending: the clip plays at once
		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}
	}
}
