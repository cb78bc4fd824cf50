// Stand-in for Unity's GUI and rendering (not the engine): nothing is drawn; GUI calls are
// recorded so the host can show them, and a GUI button reports a click inside its rect.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public GUIStyle() { }
		public GUIStyle(GUIStyle other)
		{
			normal.background = other.normal.background;
			normal.textColor = other.normal.textColor;
			fontSize = other.fontSize;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public class Drawn
		{
			public string kind, text, background;
			public Rect rect;
			public override string ToString()
			{
				return kind + " " + rect + " \"" + text + "\"" + (background == null ? string.Empty : " " + background);
			}
		}

		static GUISkin current;
		static readonly GUISkin builtIn = new GUISkin();

		// What the last frame drew.
		public static readonly List<Drawn> drawn = new List<Drawn>();

		public static GUISkin skin { get { return current ?? builtIn; } set { current = value; } }

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text, style); }

		// True in the frame of a click inside its rect (GUI coordinates, top-left origin).
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", position, text, style);
			// A hit counts on the frame of the press, whatever the style; Unity's GUI.Button
			// reports a click only on the mouse release inside the button.
			return Input.guiPoint.HasValue && position.Contains(Input.guiPoint.Value);
		}

		internal static void BeginFrame() { drawn.Clear(); }

		static void Record(string kind, Rect position, string text, GUIStyle style)
		{
			Texture2D bg = style == null ? null : style.normal.background;
			drawn.Add(new Drawn { kind = kind, rect = position, text = text, background = bg == null ? null : bg.name });
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material { get; private set; } = new Material();
		public string sortingLayerName;
		public int sortingOrder;

		internal override Component Clone(GameObject owner)
		{
			Renderer c = (Renderer)base.Clone(owner);
			c.material = new Material { color = material.color, mainTextureScale = material.mainTextureScale, mainTextureOffset = material.mainTextureOffset };
			return c;
		}
	}

	public class LineRenderer : Renderer
	{
		public bool enabled = true;
		// The points the line is drawn through.
		public Vector3[] positions { get; private set; } = new Vector3[0];
		public void SetVertexCount(int count) { positions = new Vector3[count]; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class ParticleSystem : Component
	{
		public float startLifetime;
	}
}
