// Stand-in for Unity's input and screen (UnityEngine): the host sets what the player presses.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { S = 115, W = 119 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Screen pixels from the bottom left.
		public static Vector3 mousePosition;
		public static readonly bool[] mouseButtons = new bool[3];
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>
		/// Unlike Unity's read-only Input.touches, this is a settable field, so the host can set
		/// touches and change their phase in place.
		/// </summary>
		public static Touch[] touches = new Touch[0];
		static readonly bool[] lastFrame = new bool[3];

		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseButtons[button] && !lastFrame[button]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		internal static void EndFrame() { mouseButtons.CopyTo(lastFrame, 0); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}
}
