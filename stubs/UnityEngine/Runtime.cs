// Stand-in for the engine's runtime services (UnityEngine): Time, Input, Screen, Application, PlayerPrefs, Resources,
// Debug and Camera, headless. The player sets the pointer, keys, touches and axes; everything printed goes to Engine.output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		// Sums are kept in double, as the engine does, so long runs do not drift.
		static double gameTime, realTime;
		public static float time { get { return (float)gameTime; } }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get { return (float)realTime; } }
		public static float timeScale = 1;

		internal static void Advance()
		{
			// Every frame lasts the fixed Engine.step here, unlike Unity, where deltaTime follows
			// the real time the frame took.
			deltaTime = Engine.step * timeScale;
			gameTime += (double)Engine.step * timeScale;
			realTime += Engine.step;
		}
		internal static void Reset() { gameTime = realTime = 0; deltaTime = 0; timeScale = 1; }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool held, wasHeld;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>Axis values ("Mouse ScrollWheel"…) for one frame.</summary>
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		/// <summary>The player moves the pointer and holds or releases its button for the next frame.</summary>
		public static void SetPointer(Vector3 screenPosition, bool buttonHeld) { mousePosition = screenPosition; held = buttonHeld; }
		public static void PressKey(KeyCode key) { keys.Add(key); }

		/// <summary>
		/// Only button 0 ever reads as held here; Unity also reports the right (1) and middle (2)
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }

		internal static void EndFrame() { wasHeld = held; keys.Clear(); axes.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed and settable here; in Unity they are read-only and report the real
		/// window.
		/// </summary>
		public static int width = 768;
		public static int height = 1024;
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always LinuxPlayer here, unlike Unity, which reports the platform it is running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
		public static void Quit() { Engine.Log("[quit]"); Engine.quit = true; }
		/// <summary>
		/// Only prints the URL here; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Engine.Log("[url] " + url); }
	}

	/// <summary>Kept in a JSON file that Path names (none: kept in memory only; an empty file: no prefs yet); each change is written through.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		static string file;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = file != null && File.Exists(file) && new FileInfo(file).Length > 0 ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
			}
		}

		static void Set(string key, object value) { values[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { JsonElement e; int v; return values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { JsonElement e; return values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { JsonElement e; return values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
		public static void Save() { if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values)); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Reads Resources/PATH.* beside the program (the build copies src/Resources there); null when absent.</summary>
	public static class Resources
	{
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			string dir = Path.GetDirectoryName(Path.Combine(root, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			byte[] data = File.ReadAllBytes(file);
			string name = Path.GetFileName(path);
			if (type == typeof(TextAsset) || type == typeof(Object) && !file.EndsWith(".png"))
				return new TextAsset { name = name, text = System.Text.Encoding.UTF8.GetString(data) };
			Texture2D texture = new Texture2D(2, 2) { name = name };
			texture.LoadImage(data);
			if (type == typeof(Texture2D) || type == typeof(Texture)) return texture;
			Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			sprite.name = name;
			return sprite;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.Log("Warning: " + message); }
		public static void LogError(object message) { Engine.Log("Error: " + message); }
		public static void LogException(Exception e) { Engine.Log("Exception: " + e); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	/// <summary>An orthographic camera looking down z; Screen gives the pixel size.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g != null ? g.GetComponent<Camera>() : null; } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			// Uses the camera's position only and ignores its rotation, unlike Unity, which also
			// applies the rotation.
			return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / (2 * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2 * orthographicSize) + 0.5f, w.z - p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
		public Vector3 WorldToScreenPoint(Vector3 w) { Vector3 v = WorldToViewportPoint(w); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
		public Ray ScreenPointToRay(Vector3 s) { Vector3 o = ScreenToWorldPoint(s); o.z = transform.position.z; return new Ray(o, Vector3.forward); }
	}
}
