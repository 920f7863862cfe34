// Stand-in for the Unity engine's immediate-mode GUI and textures. The renderer is not rebuilt: GUI
// records what is drawn where, so a host can read the screen, and the first Button drawn whose rect
// holds the host's pending touch (GUI.touch, in screen pixels) answers true and uses the touch up.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum ImagePosition
	{
		ImageLeft,
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool stretchWidth;
		public bool stretchHeight;
		public ImagePosition imagePosition;

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			stretchWidth = other.stretchWidth;
			stretchHeight = other.stretchHeight;
			imagePosition = other.imagePosition;
		}
	}

	public class GUI
	{
		public static readonly List<(Rect rect, string content)> drawn = new List<(Rect rect, string content)>();
		public static Vector2? touch;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add((position, text));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			if(image == null)
			{
				Debug.LogWarning("null texture passed to GUI.DrawTexture");
				return;
			}
			drawn.Add((position, image.name));
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			if(image != null) DrawTexture(position, image);
			if(!touch.HasValue || !position.Contains(touch.Value)) return false;
			touch = null;
			return true;
		}
	}
}
