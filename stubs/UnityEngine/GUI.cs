// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUIStyleState, GUISkin, GUIUtility, TextAnchor)
// and the GUIElement components (GUITexture, GUIText, Font): they keep their state and draw nothing.
namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleLeft = 3
	}

	public class Font : Object
	{
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;

		public GUIStyle()
		{
		}

		/// <summary>
		/// Copies only the text colour and alignment; Unity's copy constructor copies the whole
		/// style.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			normal.textColor = other.normal.textColor;
			alignment = other.alignment;
		}
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Unity rotates GUI.matrix here; this stub has no GUI matrix, so the rotation is lost.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
		}
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font;
		public Vector2 pixelOffset;
		Material textMaterial;

		public Material material { get { return textMaterial ?? (textMaterial = new Material()); } }

		internal override void AfterClone()
		{
			if (textMaterial != null)
			{
				textMaterial = new Material(textMaterial);
			}
		}
	}
}
