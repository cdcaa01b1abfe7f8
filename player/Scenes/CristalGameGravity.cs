// Stands in for the engine's scene file of the gravity crystals game: CristalGameGravity with the grid "setka" (the
// gem field, a floor and two walls; the script moves it 2.5 left to centre its 6 columns), the gem template, the start
// button with the rules, mood bars, experience bar, home, pause, crystal and quiz buttons, the slide-out menu holding
// the sound and music buttons, the happiness pick-up, the score pop-up and the pause pop-up.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void CristalGameGravity()
	{
		CristalGameGravity game = GameRoot<CristalGameGravity>("CristalGameGravity");
		GameObject root = game.gameObject;
		game.exp = Common.ExpBar(root, 7.5f);
		// a trigger, so that a falling pick-up passes the gems instead of resting on a column
		Common.Happy("happy", root).GetComponent<Collider2D>().isTrigger = true;
		GameObject panel = Common.Menu(root, 6, 9).pp;
		game.soundBtn = Common.SoundButton("soundBtn", panel, 11);
		game.musicBtn = Common.SoundButton("musicBtn", panel, 12.5f);
		Common.GameButtons(game);
		game.lvlUpSound = Build.Sound("lvlUpSnd", root, 1).GetComponent<AudioSource>();
		game.moveSound = Build.Sound("moveSnd", root).GetComponent<AudioSource>();
		game.dieSoundSources = new[] { Build.Sound("dieSnd", root).GetComponent<AudioSource>() };

		// the start button over the field, its text the rules
		Button start = Build.Obj("startBtn", root, 0, -2).Add<Button>();
		start.gameObject.Add<Image>();
		game.HelpText = Build.Obj("HelpText", start.gameObject, 0, -2).Add<Text>();
		start.onClick.AddListener(() => game.StartGame(start));

		// the grid: gems spawn at (column, row) 0..5 and fall 5 down onto the floor, rows at rest at field y -2..3
		GameObject setka = Build.Obj("setka", root);
		setka.Add<SpriteRenderer>().sprite = Build.Blank("setka", 6, 6);
		game.Field = Build.Obj("Field", setka, 0, -3);
		Build.Sprite("floor", setka, 2.5f, -6, 8, 1);
		Build.Sprite("wallL", setka, -1, 5, 1, 30);
		Build.Sprite("wallR", setka, 6, 5, 1, 30);
		game.sizeWidth = 6;
		game.sizeHeight = 6;

		// the gem template: a body with a box, five sprite types, a hidden Selector, a trigger on each side
		GameObject g = Build.Sprite("gem");
		g.tag = "Gem";
		g.Add<Rigidbody2D>().fixedAngle = true;
		Gem gem = g.Add<Gem>();
		gem.spr = new UnityEngine.Sprite[5];
		for (int i = 0; i < gem.spr.Length; i++) gem.spr[i] = Build.Blank("gem" + i, 1, 1);
		gem.Selector = Build.Obj("Selector", g);
		gem.Selector.SetActive(false);
		float[] sides = { 1, 0, -1, 0, 0, 1, 0, -1 };
		for (int i = 0; i < sides.Length; i += 2)
		{
			BoxCollider2D t = Build.Obj("hit", g, sides[i], sides[i + 1]).Add<BoxCollider2D>();
			t.size = new Vector2(0.5f, 0.5f);
			t.isTrigger = true;
			t.gameObject.Add<HitBlocksScript>().Owner = gem;
		}
		game.ElementExample = Build.Prefab(g);
	}
}
