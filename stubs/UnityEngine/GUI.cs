// Stand-in for the Unity engine's immediate-mode GUI: what OnGUI draws is kept in Engine.Drawn (kind,
// rect, text, matrix) for the host to show, and a click from the host makes the Button or slider under
// it answer in the next frame.
using System;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperRight, MiddleCenter }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	/// One thing drawn: its kind (Label, Button, Box, Texture, Slider), rect, text (a texture's name) and the GUI matrix.
	public class Drawing
	{
		public string kind, text;
		public Rect rect;
		public Matrix4x4 matrix;
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		public static GUISkin skin { get { return current ? current : defaultSkin; } set { current = value; } }
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void BeginFrame()
		{
			Engine.Drawn.Clear();
			current = null;
			color = Color.white;
			matrix = Matrix4x4.identity;
		}

		static void Draw(string kind, Rect rect, string text) { Engine.Drawn.Add(new Drawing { kind = kind, rect = rect, text = text, matrix = matrix }); }

		static bool Clicked(Rect rect)
		{
			if (Engine.click == null || !rect.Contains(Engine.click.Value)) return false;
			Engine.click = null;
			return true;
		}

		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static bool Button(Rect position, string text) { Draw("Button", position, text); return Clicked(position); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
		public static void Box(Rect position, Texture2D image) { Draw("Box", position, image ? image.name : ""); }
		public static void DrawTexture(Rect position, Texture2D image) { Draw("Texture", position, image.name); }
		public static void DrawTextureWithTexCoords(Rect position, Texture2D image, Rect texCoords) { Draw("Texture", position, image.name); }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Draw("Slider", position, value.ToString("0.00"));
			var click = Engine.click;
			if (!Clicked(position)) return value;
			return leftValue + (click.Value.x - position.x) / position.width * (rightValue - leftValue);
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			double a = angle * Math.PI / 180;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			GUI.matrix = Matrix4x4.Affine(1, 0, pivot.x, 0, 1, pivot.y) * Matrix4x4.Affine(c, -s, 0, s, c, 0) * Matrix4x4.Affine(1, 0, -pivot.x, 0, 1, -pivot.y) * GUI.matrix;
		}
	}
}
