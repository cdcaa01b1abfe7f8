// Stands in for the engine's player: loads the scenes that Scenes builds, runs frames, and turns typed commands into
// pointer presses, drags, keys and keyboard text; `show` prints what a screen would show of an object.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	public Player(string prefsFile, int? seed)
	{
		Engine.Reset();
		PlayerPrefs.path = prefsFile;
		UnityEngine.Random.generator = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
		Scenes.Register();
	}

	/// <summary>Loads the first scene and shows its first frames, as a device does before the first touch.</summary>
	public void Start(string scene)
	{
		Engine.LoadScene(scene);
		Wait(0.1f);
	}

	/// <summary>Runs one command line; false once the game or the commands quit.</summary>
	public bool Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return !Engine.quit;
		string arg = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
		case "tap": Tap(arg); break;
		case "drag": Drag(words[1], Number(words[2]), Number(words[3])); break;
		case "wait": Wait(Number(words[1])); break;
		case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); Engine.Frame(); break;
		case "type": TouchScreenKeyboard.Type(arg); Engine.Frame(); break;
		case "show": Show(arg); break;
		case "scene": Engine.Log("scene " + Application.loadedLevelName); break;
		case "quit": return false;
		default: Engine.Log("unknown command: " + words[0]); break;
		}
		return !Engine.quit;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Wait(float seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds / Engine.step); i++)
		{
			WWW.WaitAll();
			Engine.Frame();
		}
	}

	/// <summary>An active object by name, or by its path from a root ("Panel/SoundBtn"); NAME#N is the Nth of that name,
	/// NAME#N/CHILD a child of the Nth.</summary>
	public static GameObject Find(string name)
	{
		int hash = name.LastIndexOf('#');
		if (hash > 0)
		{
			string[] nth = name.Substring(hash + 1).Split(new[] { '/' }, 2);
			GameObject g = Engine.sceneObjects.Where(o => o.activeInHierarchy && o.name == name.Substring(0, hash)).ElementAtOrDefault(int.Parse(nth[0]) - 1);
			if (g == null || nth.Length == 1) return g;
			Transform child = g.transform.Find(nth[1]);
			return child != null ? child.gameObject : null;
		}
		return GameObject.Find(name) ?? Engine.sceneObjects.FirstOrDefault(g => g.activeInHierarchy && (Path(g) == name || Path(g).EndsWith("/" + name)));
	}

	static string Path(GameObject g) { return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name; }

	static Vector3 ScreenPoint(Vector3 world) { return Camera.main != null ? Camera.main.WorldToScreenPoint(world) : Vector3.zero; }

	/// <summary>The pointer reaches an object only through an enabled collider, as the engine's mouse messages do.</summary>
	static bool Pointable(GameObject g)
	{
		Collider2D c = g.GetComponent<Collider2D>();
		return c != null && c.enabled;
	}

	public void Tap(string name)
	{
		GameObject g = Find(name);
		Button button = g != null ? g.GetComponent<Button>() : null;
		if (button != null)
		{
			if (button.IsInteractable())
			{
				try { button.onClick.Invoke(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			else if (!Pointable(g)) Engine.Log("not interactable: " + name);
			// A sprite button that also holds a UI Button (EatMe) gets the mouse messages of its collider too.
			if (!Pointable(g)) { Engine.Frame(); return; }
		}
		if (g == null || !Pointable(g))
		{
			if (!GUI.Press(name)) Engine.Log((g == null ? "no active object: " : "nothing to tap on: ") + name);
			Engine.Frame();
			return;
		}
		Press(g, g.transform.position);
		Release(g, g.transform.position);
	}

	public void Drag(string name, float x, float y)
	{
		GameObject g = Find(name);
		if (g == null || !Pointable(g)) { Engine.Log("no object to drag: " + name); return; }
		// The finger's path on the screen is fixed at the press, though the camera may move under it.
		Vector3 from = g.transform.position, to = new Vector3(x, y, from.z), a = ScreenPoint(from), b = ScreenPoint(to);
		Press(g, from);
		for (int i = 1; i <= 5; i++)
		{
			Input.SetPointer(Vector3.Lerp(a, b, i / 5f), true);
			g.SendMessage("OnMouseDrag");
			Engine.Frame();
		}
		Release(g, to);
	}

	static void Press(GameObject g, Vector3 world)
	{
		Input.SetPointer(ScreenPoint(world), true);
		g.SendMessage("OnMouseDown");
		Engine.Frame();
	}

	static void Release(GameObject g, Vector3 world)
	{
		Input.SetPointer(ScreenPoint(world), false);
		g.SendMessage("OnMouseUp");
		if (g != null) g.SendMessage("OnMouseUpAsButton");
		Engine.Frame();
	}

	public void Show(string name)
	{
		GameObject g = Find(name) ?? Engine.sceneObjects.FirstOrDefault(o => o.name == name);
		if (g == null) { Engine.Log(name + ": none"); return; }
		Vector3 p = g.transform.position;
		string s = name + ": active " + g.activeInHierarchy.ToString().ToLower() + ", position " + string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", p.x, p.y);
		TextMesh mesh = g.GetComponent<TextMesh>();
		Text text = g.GetComponent<Text>();
		Image image = g.GetComponent<Image>();
		SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
		Renderer renderer = g.GetComponent<Renderer>();
		Button button = g.GetComponent<Button>();
		Vector3 scale = g.transform.localScale, turn = g.transform.eulerAngles;
		if (scale != Vector3.one) s += ", scale " + scale.x.ToString("0.##", CultureInfo.InvariantCulture) + (scale.y != scale.x ? " " + scale.y.ToString("0.##", CultureInfo.InvariantCulture) : "");
		if (turn != Vector3.zero) s += ", rotation " + string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", turn.x, turn.y, turn.z);
		if (mesh != null) s += ", text \"" + mesh.text + "\"";
		if (text != null) s += ", text \"" + text.text + "\", colour " + text.color;
		if (image != null) s += ", fillAmount " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture) + ", sprite " + (image.sprite != null ? image.sprite.name : "none") + ", colour " + image.color;
		if (sprite != null) s += ", sprite " + (sprite.sprite != null ? sprite.sprite.name : "none") + ", colour " + sprite.color;
		if (renderer != null && renderer.material.color != Color.white) s += ", material " + renderer.material.color;
		if (renderer != null && (renderer.sortingOrder != 0 || renderer.sortingLayerName != "Default")) s += ", sorting " + renderer.sortingLayerName + " " + renderer.sortingOrder;
		if (g.GetComponent<Camera>() != null) s += ", size " + g.GetComponent<Camera>().orthographicSize.ToString("0.##", CultureInfo.InvariantCulture);
		if (button != null) s += ", interactable " + button.IsInteractable().ToString().ToLower();
		MButton mbutton = g.GetComponent<MButton>();
		if (mbutton != null) s += ", enable " + mbutton.enable.ToString().ToLower();
		Engine.Log(s);
	}
}
