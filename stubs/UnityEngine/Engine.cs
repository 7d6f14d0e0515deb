// A plain stand-in for the Unity engine: time, levels, resources, the log and maths.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android
	}

	public static class Application
	{
		// The level to load after this frame
		internal static string m_Level;

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel(string name)
		{
			m_Level = name;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Resources
	{
		// A .wav in Resources/ is an AudioClip, a .png a Texture
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".wav"))
				return new AudioClip { name = path };
			if (File.Exists(file + ".png"))
				return new Texture { name = path };
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Show("Debug", message.ToString());
		}

		// One line of what a player would see or hear
		internal static void Show(string name, string what)
		{
			Console.WriteLine(Time.time.ToString("0.00") + " " + name + ": " + what);
		}
	}

	public static class Mathf
	{
		public static float Pow(float f, float p)
		{
			return (float)Math.Pow(f, p);
		}

		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}

		public static float Log10(float f)
		{
			return (float)Math.Log10(f);
		}
	}
}
