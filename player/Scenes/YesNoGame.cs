// Stands in for the engine's scene file of the yes/no colour quiz (YesNoGame, circleGame, TapScript).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void YesNoGame()
	{
		YesNoGame game = GameRoot<YesNoGame>("YesNoGame");
		GameObject root = game.gameObject;
		game.exp = Common.ExpBar(root, 7.5f);
		Build.Label("score", root, 0, 6.5f);
		Build.Button("homeBtn", root, -6.5f, 9);
		Build.Button("PauseBtn", root, 6.5f, 9);
		game.HelpBtn = Build.Button("HelpBtn", root, 6.5f, 7.5f);
		game.soundBtn = Build.Button("soundBtn", root, -6.5f, 7.5f);
		// The sound and music buttons also get a UI Image on their own object.
		game.soundBtn.gameObject.Add<Image>();
		game.musicBtn = Build.Button("musicBtn", root, -6.5f, 6);
		game.musicBtn.gameObject.Add<Image>();
		// Five Image objects, p0 to p4, sit in a row at x -4, -2, 0, 2 and 4, all at y 5.
		for (int i = 0; i < 5; i++) Build.Obj("p" + i, root, -4 + 2 * i, 5).Add<Image>();
		GameObject cont = Build.Obj("contPers", root, 0, 1);
		// The circleGame script and the Image it draws with share one object, and its img field
		// links to that Image.
		cont.Add<circleGame>().img = cont.Add<Image>();
		Build.Obj("color", root, 0, -3).Add<Text>();
		// The true and false answers are sprites with TapScript rather than buttons.
		Build.Sprite("TrueBtn", root, -3, -6, 4, 2).Add<TapScript>();
		Build.Sprite("FalseBtn", root, 3, -6, 4, 2).Add<TapScript>();
		Build.Sound("winsound", root);
		Build.Sound("error", root);
		Build.Sound("losesound", root);
		// The other games' buttons, shown by level.
		game.MemoryGame = Build.Button("MemoryGame", root, -5, -9).gameObject;
		game.cristalGame = Build.Button("cristalGame", root, 0, -9).gameObject;
		game.GravityGame = Build.Button("GravityGame", root, 5, -9).gameObject;
		game.MemoryGame.SetActive(false);
		game.cristalGame.SetActive(false);
		game.GravityGame.SetActive(false);
		// The help window is a 12 × 12 button at the centre, and its Text child "txt" carries the
		// help text.
		game.HelpWindow = Build.Button("HelpWindow", root, 0, 0, 12, 12);
		Build.Obj("txt", game.HelpWindow.gameObject).Add<Text>();
		// The pause, finish and finish-level pop-ups are made through Popups.Make and linked to
		// the game's fields.
		game.pause = Popups.Make<MPause>("pause");
		game.finish = Popups.Make<MFinish>("finish");
		game.finishLvl = Popups.Make<MFinishLvl>("finishLvl");
	}
}
