// Stand-in for the engine's immediate-mode GUI (UnityEngine.GUI, GUILayout, GUIStyle), headless: each OnGUI pass
// records what it draws as text lines in GUI.drawn, printed when they change; the player presses a drawn button by
// its label (GUI.Press).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		/// <summary>What the last OnGUI pass drew, one line an item.</summary>
		public static readonly List<string> drawn = new List<string>();
		static readonly List<string> shown = new List<string>();
		static string pressed, pressing;

		/// <summary>The engine starts a pass: a press made since the last one applies to this one.</summary>
		public static void BeginFrame()
		{
			// What the screen shows is printed when it changes from one pass to the next.
			if (!drawn.SequenceEqual(shown))
			{
				shown.Clear();
				shown.AddRange(drawn);
				foreach (string d in drawn.DefaultIfEmpty("nothing")) Engine.Log("[gui] " + d);
			}
			drawn.Clear();
			pressing = pressed;
			pressed = null;
		}

		/// <summary>Presses the button of that label in the next pass; false if the last pass drew none.</summary>
		public static bool Press(string label)
		{
			if (!drawn.Contains("button " + label)) return false;
			pressed = label;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add("texture " + (image != null ? image.name : "none") + " at " + position);
		}

		// A button drawn in this pass: true once if it was pressed.
		internal static bool DrawButton(string text)
		{
			drawn.Add("button " + text);
			if (text != pressing) return false;
			pressing = null;
			return true;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { if (!string.IsNullOrEmpty(text)) GUI.drawn.Add("label " + text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.DrawButton(text); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition) { return scrollPosition; }
		public static void EndScrollView() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
	}

	public sealed class GUILayoutOption { }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public bool stretchWidth;
	}
}
