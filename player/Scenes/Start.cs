// Stands in for the engine's scene files of the start: Boot, dummy, Menu, Settings and Levels.
using UnityEngine;

public static partial class Scenes
{
	public static void Boot()
	{
		// Boot has no scene script root, so it gets no background, music or button sounds: just a
		// camera of size 10, the TopPanel object and the ads object.
		Build.Camera(10);
		Build.Obj("TopPanel").Add<TopPanel>();
		Build.Obj("Ads").Add<GoogleMobileAdsDemoScript>();
	}

	public static void dummy()
	{
		Build.Camera(10);
		Build.Obj("dummy").Add<dummy>();
	}

	/// <summary>A scene script's root object with its background, button sounds, music and camera.</summary>
	static T Root<T>(string name, float cameraSize) where T : MScene
	{
		// The camera and music come first, then the root that carries the script T, then its
		// children.
		Build.Camera(cameraSize);
		Build.Music();
		GameObject root = Build.Obj(name);
		T scene = root.Add<T>();
		scene.back = Build.Sprite("back", root, 0, 0, 15, 20);
		// A sprite with a collider takes pointer events, so the 15 × 20 background loses its
		// collider and cannot catch taps meant for other objects.
		Object.Destroy(scene.back.GetComponent<Collider2D>());
		scene.back.Add<MSprite>();
		Build.ButtonSounds(root);
		return scene;
	}

	/// <summary>A game's root: Root with the black cover and the mood bars.</summary>
	static T GameRoot<T>(string name) where T : MScene
	{
		// A game root is Root with camera size 10, plus the black cover and the mood bars wired
		// into the scene script.
		T scene = Root<T>(name, 10);
		Build.BlackBack();
		Common.MoodBars(scene);
		return scene;
	}

	public static void Menu()
	{
		Menu menu = Root<Menu>("Menu", 10);
		GameObject root = menu.gameObject;
		Build.BlackBack();
		menu.Title = Build.Label("Title", root, 0, 8).gameObject;
		menu.Logo = Build.Sprite("logo", root, 0, 5, 8, 3);
		Build.Button("PlayBtn", root, 0, -1, 4, 2);
		Build.Button("SettingsBtn", root, 5.5f, -8.5f);
		Build.Obj("Panel2", root, 0, -3);
		// Panel2 and Panel both sit at (0, -3), but only Panel holds the sound and music controls:
		// buttons at x -4, sliders at x 1, in rows at y -2 and -4.
		GameObject panel = Build.Obj("Panel", root, 0, -3);
		menu.sbtn = Build.Button("SoundBtn", panel, -4, -2);
		menu.mbtn = Build.Button("MusicBtn", panel, -4, -4);
		menu.sslider = Build.Slider("SoundSlider", panel, 1, -2);
		menu.mslider = Build.Slider("MusicSlider", panel, 1, -4);
	}

	public static void Settings()
	{
		Settings settings = Root<Settings>("Settings", 10);
		GameObject root = settings.gameObject;
		settings.Title = Build.Label("Title", root, 0, 3).gameObject;
		// These controls are not stored in fields, so only their names tie them to the script,
		// which looks them up by name.
		Build.Button("SoundBtn", root, -2.5f, 1);
		Build.Button("MusicBtn", root, -2.5f, -0.5f);
		Build.Slider("SoundSlider", root, 1, 1);
		Build.Slider("MusicSlider", root, 1, -0.5f);
		Build.Button("BackBtn", root, -1.5f, -3);
	}

	public static void Levels()
	{
		Levels levels = Root<Levels>("Levels", 10);
		GameObject root = levels.gameObject;
		Build.Button("BackBtn", root, -6, 9);
		Build.Button("ResumeBtn", root, 6, 9);
		// The tile is a template. Its three stars start hidden at x -0.5, 0 and 0.5, and SetStars
		// later finds each one as "star" + i and shows those with i ≤ n.
		MLevelButton tile = Build.Sprite("tile", root, 0, 0, 2, 2).Add<MLevelButton>();
		Build.Label("number", tile.gameObject, 0, 0);
		for (int i = 1; i <= 3; i++) Build.Sprite("star" + i, tile.gameObject, i * 0.5f - 1, -0.7f, 0.4f, 0.4f).SetActive(false);
		levels.tile = tile.gameObject;
	}
}
