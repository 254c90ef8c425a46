// Stand-in for the Unity engine, not Unity's code: the immediate GUI (the renderer's stand-in
// records each call of the frame), PlayerPrefs in a key=value file, and Debug.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Each call of the frame is recorded as "Kind (x,y,w,h) text or texture name".</summary>
	public static class GUI
	{
		public static readonly List<string> calls = new List<string>();

		/// <summary>True in the frame in which a press begins inside the rect (y down).</summary>
		public static bool Button(Rect position, Texture2D image, GUIStyle style)
		{
			calls.Add("Button " + position + " " + image.name);
			return Input.GetMouseButtonDown(0) && position.Contains(Input.guiPoint);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			calls.Add("Label " + position + " " + text);
		}

		public static void Box(Rect position, string text)
		{
			calls.Add("Box " + position + " " + text);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			calls.Add("DrawTexture " + position + " " + image.name);
		}
	}

	public enum FontStyle
	{
		Normal, Bold
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	/// <summary>Kept in a plain text file, key=value a line: read when opened, written on each set.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('=');
				if (pair.Length == 2)
					values[pair[0]] = int.Parse(pair[1]);
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
