// Stands in for the engine's scene files: the pieces that several game scenes share (mood bars, happiness
// pick-up, slide-out menu). Append new shared makers here.
using UnityEngine;
using UnityEngine.UI;

public static class Common
{
	/// <summary>The hunger, happiness and cleanness bars (Images with a caption Text each) across the top,
	/// linked to the scene's fields of those names and to its HungerText… fields where it has them.</summary>
	public static void MoodBars(Component scene)
	{
		string[] names = { "hunger", "happiness", "cleanness" };
		for (int i = 0; i < names.Length; i++)
		{
			Image bar = Build.Obj(names[i], scene.gameObject, -5 + 4 * i, 9).Add<Image>();
			Text caption = Build.Obj(names[i] + "Txt", bar.gameObject, -5 + 4 * i, 9.5f).Add<Text>();
			scene.Set(names[i], bar);
			System.Reflection.FieldInfo f = scene.GetType().GetField(char.ToUpper(names[i][0]) + names[i].Substring(1) + "Text");
			if (f != null) f.SetValue(scene, caption);
		}
	}

	/// <summary>The happiness pick-up (HappyScript) that a game clones to fall from above: a still body off
	/// screen, with its "+25" label child.</summary>
	public static GameObject Happy(string name, GameObject parent)
	{
		GameObject g = Build.Sprite(name, parent, 0, 20);
		g.Add<Rigidbody2D>().isKinematic = true;
		Build.Label("txt", g, 0, 20);
		g.Add<HappyScript>();
		return g;
	}

	/// <summary>The slide-out menu: a UI Button "menu" whose click runs MenuScript.MD, its panel "menuPanel"
	/// above it (off screen while shut) and the marker "menuTo" of the height the button slides down to.</summary>
	public static MenuScript Menu(GameObject parent, float x, float y)
	{
		GameObject g = Build.Obj("menu", parent, x, y);
		g.Add<Image>();
		Button b = g.Add<Button>();
		MenuScript m = g.Add<MenuScript>();
		b.onClick.AddListener(m.MD);
		m.pp = Build.Obj("menuPanel", parent, x, y + 4);
		m.dd = Build.Obj("menuTo", parent, x, y - 6).transform;
		return m;
	}

	/// <summary>The experience bar: its fill Image "exp" (for the scene's exp field) with the level text "lvlTxt"
	/// and the experience text "sl".</summary>
	public static Image ExpBar(GameObject parent, float y)
	{
		Image bar = Build.Obj("exp", parent, 0, y).Add<Image>();
		Build.Obj("lvlTxt", bar.gameObject, -4, y).Add<Text>();
		Build.Obj("sl", bar.gameObject, 0, y).Add<Text>();
		return bar;
	}

	/// <summary>A sound or music button of the slide-out menu: a sprite button with an Image, as the games read both.</summary>
	public static GameObject SoundButton(string name, GameObject panel, float y)
	{
		GameObject g = Build.Button(name, panel, 6, y).gameObject;
		g.Add<Image>();
		return g;
	}

	/// <summary>The row of home, pause, crystal and quiz buttons, the pause pop-up and the score pop-up template,
	/// linked to the game's fields of those names.</summary>
	public static void GameButtons(MScene game)
	{
		GameObject root = game.gameObject;
		game.Set("HomeBtn", Build.Button("homeBtn", root, -6, -8.5f));
		game.Set("PauseBtn", Build.Button("pauseBtn", root, -2, -8.5f));
		game.Set("CristalGame", Build.Button("cristalGame", root, 2, -8.5f));
		game.Set("YNGame", Build.Button("ynGame", root, 6, -8.5f));
		game.Set("pause", Popups.Make<MPause>("pause"));
		GameObject scoreUp = Build.Obj("scoreUp");
		scoreUp.Add<SpriteRenderer>().sprite = Build.Blank("scoreUp", 0.5f, 0.5f);
		game.Set("scoreUp", Build.Prefab(scoreUp));
	}
}
