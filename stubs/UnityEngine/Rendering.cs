// A plain stand-in for the Unity engine: there is no renderer, so what would be seen is printed.
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Material
	{
		private Texture m_Texture;

		internal GameObject m_Owner;

		public Texture mainTexture
		{
			get { return m_Texture; }
			set
			{
				if (m_Texture != value)
					Debug.Show(m_Owner.name, "texture " + (value == null ? "missing" : value.name));
				m_Texture = value;
			}
		}
	}

	public class Renderer : Component
	{
		private bool m_Enabled = true;
		private Material m_Material;

		public Material material
		{
			get { return m_Material ?? (m_Material = new Material { m_Owner = gameObject }); }
		}

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
					Debug.Show(gameObject.name, value ? "shown" : "hidden");
				m_Enabled = value;
			}
		}
	}

	public class TextMesh : Component
	{
		private string m_Text;

		public string text
		{
			get { return m_Text; }
			set
			{
				if (m_Text != value)
					Debug.Show(gameObject.name, "text " + value);
				m_Text = value;
			}
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		// The point clicked in this frame, from the top left
		internal static Vector2? m_Click;

		/// <summary>
		/// This stub draws nothing and only hit-tests the frame's click against the rectangle,
		/// whereas Unity also draws the button.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			return m_Click is Vector2 click && click.x >= position.x && click.x < position.x + position.width &&
				click.y >= position.y && click.y < position.y + position.height;
		}
	}
}
