// A plain stand-in for the Unity engine: objects of the loaded scene and their components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		// The loaded scene's objects
		internal static List<GameObject> m_Scene = new List<GameObject>();

		private List<Component> m_Components = new List<Component>();
		private bool m_Active = true;

		/// <summary>
		/// Any string can be set as the tag in this stub, unlike Unity, which rejects a tag not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			m_Scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }

		public bool active
		{
			get { return m_Active; }
			set
			{
				if (m_Active != value)
					Debug.Show(name, value ? "activated" : "deactivated");
				m_Active = value;
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			return m_Components.Find(type.IsInstanceOfType);
		}

		public static GameObject Find(string name)
		{
			return m_Scene.Find(o => o.active && o.name == name);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public AudioSource audio { get { return gameObject.audio; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool m_Started;
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	// Makes its object tappable
	public class Collider : Component
	{
	}
}
