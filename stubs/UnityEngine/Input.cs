// Stand-in for the Unity engine: input, time, screen, console and the immediate-mode GUI, all set by the host each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition = Vector3.zero;
		public static bool[] mouseButtons = new bool[3];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	/// <summary>
	/// The engine's console is standard error.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Draws nothing: the host clicks a control by its label for the next OnGUI, and reads the controls
	/// of the last OnGUI as text lines.
	/// </summary>
	public static class GUILayout
	{
		public static string clicked;
		public static readonly List<string> lines = new List<string>();
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static int SelectionGrid(int selected, string[] texts, int xCount)
		{
			int i = Array.IndexOf(texts, clicked);
			if(i >= 0)
				selected = i;
			for(i = 0; i < texts.Length; i++)
				lines.Add((i == selected ? "(*) " : "( ) ") + texts[i]);
			return selected;
		}
		public static bool Toggle(bool value, string text)
		{
			if(text == clicked)
				value = !value;
			lines.Add((value ? "[x] " : "[ ] ") + text);
			return value;
		}
	}
}
