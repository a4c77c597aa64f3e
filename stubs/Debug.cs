// Stand-in for Unity's log and saved preferences (UnityEngine): lines go to standard output,
// preferences stay in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
			Console.WriteLine(FormattableString.Invariant($"DrawLine {start} {end} {color} {duration}s"));
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}
}
