// Stand-in for Unity's GUI, textures and resources (UnityEngine): it keeps what would be drawn so
// the host can show it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		// Screen pixels from the bottom left.
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix;
		// What the last OnGUI drew, and at which rotation.
		public static readonly List<(Texture texture, Rect rect, float angle)> drawn = new List<(Texture, Rect, float)>();

		public static void DrawTexture(Rect position, Texture image) { drawn.Add((image, position, matrix.angle)); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix.angle += angle; }
	}

	public static class Resources
	{
		// The game's placeholder art lies in Resources beside the build.
		public static Object Load(string path)
		{
			bool found = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return found ? new Texture2D { name = path } : null;
		}
	}
}
