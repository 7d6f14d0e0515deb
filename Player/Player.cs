// A plain stand-in for the Unity editor and player: builds each scene's objects in code, runs
// frames of 1/30 s and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// The Animation stub reports a clip as playing while elapsed time stays below its length, so
	/// this infinite length never ends.
	/// </summary>
	private const float m_Loop = float.PositiveInfinity;

	/// <summary>
	/// Only these names can be built. Any other name passed to Application.LoadLevel is reported
	/// and leaves the current scene in place.
	/// </summary>
	private static readonly Dictionary<string, Action> m_Scenes = new Dictionary<string, Action>
	{
		{ "Menu", BuildMenu },
		{ "Nic", BuildNic },
		{ "Pic", BuildPic },
		{ "MicroPhone", BuildMicroPhone },
	};

	/// <summary>
	/// Frames run since Run began. Frame derives Time.time from it, so the first frame runs at 0
	/// and frame 45 at 1.5.
	/// </summary>
	private static int m_Frame;

	public static void Main(string[] args)
	{
		Run(args.Length > 0 ? args[0] : "Menu", Console.In);
	}

	// Loads the scene, then runs the commands until the input ends
	public static void Run(string scene, TextReader input)
	{
		// Fixes "." as the decimal point for the float.TryParse calls on commands and for the
		// times the stubs print.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Player and stubs keep static state, so each Run resets it; the tests call Run several
		// times in one process.
		m_Frame = 0;
		Time.time = 0;
		GameObject.m_Scene.Clear();
		// LoadLevel reads the name back from Application.m_Level, so it must be set first.
		Application.LoadLevel(scene);
		LoadLevel();

		string line;
		while ((line = input.ReadLine()) != null)
		{
			// Splits only at the first space, so an argument such as "50 100" stays whole.
			string[] words = line.Split(' ', 2);
			string argument = words.Length > 1 ? words[1] : "";
			// Find skips inactive objects, so tapping an unknown or deactivated name falls through
			// to the unknown-command message.
			if (words[0] == "tap" && GameObject.Find(argument) is GameObject tapped)
			{
				// The stub camera maps screen points one to one, so a raycast from the object's
				// position hits its own collider box.
				Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
				Input.mousePosition = tapped.transform.position;
				Frame();
			}
			else if (words[0] == "key" && Enum.TryParse(argument, out KeyCode key))
			{
				Input.m_KeyDown = key;
				Frame();
			}
			else if (words[0] == "click" && argument.Split(' ') is [string x, string y] &&
				float.TryParse(x, out float clickX) && float.TryParse(y, out float clickY))
			{
				GUI.m_Click = new Vector2(clickX, clickY);
				Frame();
			}
			else if (words[0] == "wait" && float.TryParse(argument, out float seconds))
			{
				// Runs seconds × 30 frames, rounded: "wait 1.5" runs 45 frames and "wait 0.01"
				// runs none.
				for (int i = 0; i < Math.Round(seconds * 30); i++)
					Frame();
			}
			else if (line.Trim() != "")
			{
				Console.WriteLine("unknown command or name: " + line);
			}
		}
	}

	// Every script gets Start before its first Update, then Update, then OnGUI
	private static void Frame()
	{
		Time.time = m_Frame / 30f;
		// A snapshot taken once, so activation changes made by scripts take effect next frame.
		// Only the first MonoBehaviour of each object is called.
		MonoBehaviour[] scripts = GameObject.m_Scene.Where(o => o.active)
			.Select(o => o.GetComponent(typeof(MonoBehaviour)) as MonoBehaviour).Where(s => s != null).ToArray();
		// Scripts new to this frame get Start before any Update; the flag keeps Start to once per
		// script.
		foreach (MonoBehaviour script in scripts.Where(s => !s.m_Started))
		{
			script.m_Started = true;
			Call(script, "Start");
		}
		foreach (MonoBehaviour script in scripts)
			Call(script, "Update");
		foreach (MonoBehaviour script in scripts)
			Call(script, "OnGUI");

		// Clears one-frame input, so a tap, key or click is seen by exactly one frame.
		Input.touches = new Touch[0];
		Input.m_KeyDown = null;
		GUI.m_Click = null;
		m_Frame++;
		// A level requested during the frame loads after every script has run. A tap at frame 45
		// prints the load at 1.50, and the new scripts start in frame 46.
		if (Application.m_Level != null)
			LoadLevel();
	}

	private static void Call(MonoBehaviour script, string method)
	{
		// Finds a public or non-public instance method by name and calls it with no arguments; a
		// script without that method is skipped.
		script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
	}

	// An unknown level changes nothing
	private static void LoadLevel()
	{
		string level = Application.m_Level;
		// Cleared before the lookup, so an unknown name is reported once rather than every frame.
		Application.m_Level = null;
		if (!m_Scenes.TryGetValue(level, out Action build))
		{
			Debug.Show("Application", "no level named " + level);
			return;
		}
		GameObject.m_Scene.Clear();
		Debug.Show("Application", "level " + level + " loads");
		build();
	}

	// Tappable objects are tagged with their own name and stand apart on the x axis
	private static GameObject Tappable(string name)
	{
		GameObject tappable = new GameObject(name) { tag = name };
		// The constructor has already added this object, so Count includes it and the first object
		// of an empty scene sits at x = 2. Positions 2 apart never share the raycast's half-unit
		// box.
		tappable.transform.position = new Vector3(GameObject.m_Scene.Count * 2, 0, 0);
		tappable.AddComponent<Collider>();
		return tappable;
	}

	private static GameObject Character(string name, params (string, float)[] clips)
	{
		GameObject character = Tappable(name);
		Animation animation = character.AddComponent<Animation>();
		foreach ((string clip, float length) in clips)
			animation.AddClip(clip, length);
		return character;
	}

	/// <summary>
	/// Props have no collider, so raycasts never hit them. The shown argument sets whether their
	/// renderer starts visible.
	/// </summary>
	private static GameObject Prop(string name, bool shown)
	{
		GameObject prop = new GameObject(name);
		prop.AddComponent<Renderer>().enabled = shown;
		return prop;
	}

	private static void BuildMenu()
	{
		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		menu.m_Pic = Character("Pic", ("PicStand", m_Loop));
		menu.m_Nic = Character("Nic", ("NicStand", m_Loop));
	}

	private static void BuildNic()
	{
		GameObject nic = Character("Nic", ("Stand", m_Loop), ("Tease", 2), ("Foot", 3), ("Pirates", 4.5f),
			("DanseStart", 1), ("Danse", 4), ("DanseFin", 1));
		nic.AddComponent<AudioSource>();
		nic.AddComponent<Nic>();
		foreach (string button in new[] { "Foot", "Danse", "Pirates", "BackToMenu" })
			Tappable(button);
	}

	private static void BuildPic()
	{
		GameObject pic = Character("Pic", ("Stand", m_Loop), ("Tickle", 1.5f), ("Circus", 2), ("Boire", 4.5f), ("Pompier", 3));
		pic.AddComponent<AudioSource>();
		pic.AddComponent<Pic>().m_Eau = Prop("eau", true);
		foreach (string prop in new[] { "paille", "etiquette", "eau 1", "bouteille01" })
			Prop(prop, true);
		Prop("ballon", false);
		Prop("planche", false);
		foreach (string button in new[] { "Circus", "Boire", "Pompier", "BackToMenu" })
			Tappable(button);
	}

	private static void BuildMicroPhone()
	{
		GameObject microPhone = new GameObject("MicroPhone");
		microPhone.AddComponent<AudioSource>();
		MicroPhone script = microPhone.AddComponent<MicroPhone>();
		// Playback and Text are separate objects, so their sounds and text print under their own
		// names.
		script.m_AudioClip = new GameObject("Playback").AddComponent<AudioSource>();
		script.m_Text = new GameObject("Text").AddComponent<TextMesh>();
	}
}
