// Stands in for the engine's scene file of the crystals scene: GameCristal with its mood bars, level texts, home and
// quiz buttons, the slide-out menu holding the sound and music buttons, the happiness pick-up and a few blocks.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void GameCristals()
	{
		GameCristal game = GameRoot<GameCristal>("GameCristal");
		GameObject root = game.gameObject;
		Common.Happy("happy", root);
		Build.Obj("lvlTxt", root, -5, 7.5f).Add<Text>();
		Build.Obj("sl", root, 0, 7.5f).Add<Text>();
		Build.Button("homeBtn", root, -6, -8.5f);
		Build.Button("ynGame", root, 6, -8.5f);
		GameObject panel = Common.Menu(root, 6, 9).pp;
		game.soundBtn = Common.SoundButton("soundBtn", panel, 11);
		game.musicBtn = Common.SoundButton("musicBtn", panel, 12.5f);
		game.pause = Popups.Make<MPause>("pause");
		// a 4 × 3 grid of blocks at places (x, y), the detonator at (1, 1)
		for (int x = 0; x < 4; x++)
			for (int y = 0; y < 3; y++)
			{
				Block b = Build.Sprite("block" + x + y, root, x * 1.5f - 2, y * 1.5f - 4).Add<Block>();
				b.x = x;
				b.y = y;
				b.detonator = x == 1 && y == 1;
			}
	}
}
