// Stands in for the engine's scene file of the memory game: GameMemory with the card field, the card template (its back
// and eight faces), mood bars, experience bar, home, pause, crystal and quiz buttons, the slide-out menu holding the
// sound and music buttons, the happiness pick-up, the score pop-up and the pause pop-up.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void GameMemory()
	{
		GameMemory game = GameRoot<GameMemory>("GameMemory");
		GameObject root = game.gameObject;
		game.exp = Common.ExpBar(root, 9.5f);
		// the script only turns gravity on in its clone, so the template is a still body
		Rigidbody2D happy = Common.Happy("Happy25", root).GetComponent<Rigidbody2D>();
		happy.isKinematic = false;
		happy.gravityScale = 0;
		MenuScript menu = Common.Menu(root, 6, 9);
		game.menu = menu.gameObject;
		GameObject panel = menu.pp;
		game.soundBtn = Common.SoundButton("soundBtn", panel, 11);
		game.musicBtn = Common.SoundButton("musicBtn", panel, 12.5f);
		Common.GameButtons(game);
		game.Field = Build.Obj("Field", root);

		// the card template: the pointer reaches it through its box; its back shows until it is picked
		Card card = Build.Sprite("Card", null, 0, 0, 1.8f, 1.8f).Add<Card>();
		card.back = Build.Blank("back", 1.8f, 1.8f);
		card.spr = new UnityEngine.Sprite[8];
		for (int i = 0; i < card.spr.Length; i++) card.spr[i] = Build.Blank("face" + i, 1.8f, 1.8f);
		card.GetComponent<SpriteRenderer>().sprite = card.back;
		game.ElementExample = Build.Prefab(card.gameObject);
	}
}
