// A plain stand-in for the Unity engine: touches, keys and rays onto tappable objects.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public enum TouchPhase
	{
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// The key pressed in this frame
		internal static KeyCode? m_KeyDown;

		public static Touch[] touches = new Touch[0];
		// Follows the last touch, as on phones
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key)
		{
			return m_KeyDown == key;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Camera
	{
		public static Camera main = new Camera();

		// Screen points map one to one onto the x/y plane
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = position };
		}
	}

	public static class Physics
	{
		// The hit is the active object with a collider whose unit box holds the ray's point
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			GameObject hit = GameObject.m_Scene.Find(o => o.active && o.GetComponent(typeof(Collider)) != null &&
				Math.Abs(o.transform.position.x - ray.origin.x) <= 0.5f && Math.Abs(o.transform.position.y - ray.origin.y) <= 0.5f);
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit != null;
		}
	}
}
