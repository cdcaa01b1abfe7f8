// Stands in for the engine's scene file of the pet home: MainController, MainModel, MainView and SceneGame on one root,
// the pony (Pony, its parts, dirt and shower), the apple, the help windows, the news, code, confirm, shop (InAppManager)
// and admin (AdminModule) panels, the dressing side panel (DragScript, TapElemScript, lockerScript) and the colour
// panel (colorPanelScript, ColorSelect). Colliders keep off the column where apples fall (x -3.5..2.5).
using IAP;
using MVC.Main;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void Game()
	{
		Build.Camera(10);
		Build.Music();
		GameObject root = Build.Obj("Game");
		root.Add<SceneGame>();
		MainController controller = root.Add<MainController>();
		MainModel model = root.Add<MainModel>();
		MainView view = root.Add<MainView>();
		Build.BlackBack();
		view.EventObj = Build.Obj("EventSystem", root);
		Common.MoodBars(view);
		model.lvlTxt = HomeText("lvlTxt", root, -5, 7.5f);
		model.DiamondsCount = HomeText("DiamondsCount", root, 3, 7.5f);
		string[] sounds = { "hideSnd", "UpSnd", "DownSnd", "elemSnd", "showerSnd", "eatSnd", "happySnd" };
		view.msounds = new MSound[sounds.Length];
		for (int i = 0; i < sounds.Length; i++) view.msounds[i] = Build.Sound(sounds[i], root, i == 6 ? 2 : 0.3f);

		// Buttons: the games on the left (shown by level), the pet's needs on the right.
		view.ynGame = Build.Button("ynGame", root, -6.5f, 4);
		view.MemoryGame = Build.Button("MemoryGame", root, -6.5f, 2.5f);
		view.cristalGame = Build.Button("cristalGame", root, -6.5f, 1);
		view.GravityGame = Build.Button("GravityGame", root, -6.5f, -0.5f);
		foreach (MButton b in new[] { view.ynGame, view.MemoryGame, view.cristalGame, view.GravityGame }) b.gameObject.SetActive(false);
		view.soundBtn = Build.Button("soundBtn", root, -6.5f, 6).gameObject;
		view.musicBtn = Build.Button("musicBtn", root, 6.5f, 6).gameObject;
		view.soundBtn.Add<Image>();
		view.musicBtn.Add<Image>();
		view.PauseBtn = Build.Button("PauseBtn", root, 6.5f, 9);
		view.EatMe = Build.Button("EatMe", root, 6.5f, 4);
		view.EatMe.gameObject.Add<Button>();
		model.EatText = HomeText("EatText", root, 6.5f, 3.2f);
		view.AppleImage = Build.Obj("AppleImage", root, 5.5f, 4).Add<Image>();
		view.CleanUp = Build.Button("CleanUp", root, 6.5f, 2);
		view.HappySoundBtn = HomeButton("HappySoundBtn", root, 6.5f, 0);
		view.helpWindows = new MButton[4];
		for (int i = 0; i < 4; i++)
		{
			view.helpWindows[i] = Build.Button("help" + i, root, 5.5f, -3, 3, 2);
			HomeText("txt", view.helpWindows[i].gameObject, 5.5f, -3);
			view.helpWindows[i].gameObject.SetActive(false);
		}

		// The pony: the parts that dressing changes, dirt, shower, the mouth that eats apples.
		GameObject pony = Build.Obj("Pony", root);
		view.Pony = pony.Add<Pony>();
		view.girl = pony;
		view.ElementsHair = HomeImages(pony, "hair0", "hairBack");
		view.ElementsEyes = HomeImages(pony, "eyesMain", "eyes_4", "eyesUp", "eyesDown", "eyesShine");
		HomeImages(pony, "body");
		view.ElementsBody = HomeImages(pony, "wings0", "wingsBack", "wings_b", "wings_b0");
		view.ElementsTail = HomeImages(pony, "tail0", "tailBack");
		view.Pony.Dirts = HomeImages(pony, "dirt0", "dirt1", "dirt2", "dirt3");
		view.Pony.closedEyes = Build.Obj("closedEyes", pony);
		GameObject dush = Build.Sprite("dush", pony, 5, 7);
		dush.Add<DushScript>();
		MoverCleaner sponge = Build.Obj("sponge", pony, 0, 3).Add<MoverCleaner>();
		sponge.Pony = view.Pony;
		view.Pony.Clean = new[] { dush.transform, sponge.transform, Build.Obj("water", pony, 0, 4).transform, Build.Obj("foam", pony).transform };
		view.Pony.HideShowClean(false);
		Build.Sprite("EatApple", pony, 1.5f, 1).GetComponent<Collider2D>().isTrigger = true;
		Build.Sprite("dno", root, 0, -7, 15, 1);
		view.apple = Build.Sprite("apple", root, 9, 12);
		view.apple.Add<Rigidbody2D>().gravityScale = 0;
		view.apple.Add<appleScript>();

		// Panels that slide up from below (to NewsPanelDot's height, or 12 above it).
		view.NewsPanelDot = Build.Obj("NewsPanelDot", root, 0, -8);
		view.newsPanel = Build.Obj("newsPanel", root, 0, -20);
		HomeText("NewsTxt", view.newsPanel, 0, -20);
		view.newsPanelBtnClose = HomeButton("newsClose", view.newsPanel, 3, -20);
		view.CodeIcon = HomeButton("CodeIcon", root, -6.5f, -5);
		view.CodePanel = Build.Obj("CodePanel", root, 0, -20);
		HomeButton("codeClose", view.CodePanel, 3, -20).onClick.AddListener(controller.HideCodeMenu);
		GameObject confirm = view.ConfirmMenu = Build.Obj("ConfirmMenu", root, 0, -20);
		foreach (string t in new[] { "ConfirmTxt", "price", "price2" }) HomeText(t, confirm, 0, -20);
		Build.Obj("newsImage", confirm, 0, -20).Add<Image>();
		HomeButton("ConfirmBtn", confirm, -2, -21);
		HomeButton("CloseBtn", confirm, 2, -21);
		view.InAppBtn = HomeButton("InAppBtn", root, 6.5f, -8);
		HomeText("txt", view.InAppBtn.gameObject, 6.5f, -8);
		GameObject shop = view.InAppMenu = Build.Obj("InAppMenu", root, 0, -20);
		HomeText("shop", shop, 0, -17);
		foreach (string n in new[] { "15", "75", "225", "1000" })
		{
			HomeText("NewsTxt" + n, shop, -2, -20);
			HomeButton("buy" + n, shop, 2, -20);
		}
		HomeButton("close", shop, 3, -17);
		InAppManager store = shop.Add<InAppManager>();
		HomeButton("restore", shop, 0, -23).onClick.AddListener(store.RestorePurchases);

		// The admin panel, shown by AdminBtn.
		view.AdminBtn = HomeButton("AdminBtn", root, -6.5f, -8);
		view.AdminBtn.gameObject.SetActive(false);
		view.AdminPanel = Build.Obj("AdminPanel", root);
		AdminModule admin = view.AdminPanel.Add<AdminModule>();
		foreach (string n in new[] { "UpLvl", "resetLvl", "RemovePrefs", "RemoveDiamonds", "RemoveUnlocks", "Close", "UnlockAllGames" })
			admin.Set(n, HomeButton(n, view.AdminPanel, 0, 0));
		view.AdminText = HomeText("AdminText", view.AdminPanel, 0, 5);
		view.AdminPanel.SetActive(false);

		// The dressing side panel (off screen left until a category button slides it out) and the colour panel.
		GameObject panel = view.Panel = Build.Sprite("Panel", root, -11, 0, 2, 16);
		DragScript drag = panel.Add<DragScript>();
		drag.DotPos = Build.Obj("PanelDot", root, -5.5f, 0).transform;
		drag.player = pony;
		drag.PlayerTransloc = 2;
		string[] parts = { "hair0", "eyes_4", "body", "tail0" };
		string[][] items = { new[] { "hair6", "hair2" }, new[] { "eyes3", "eyes1" }, new[] { "wings5", "wings2" }, new[] { "tail5", "tail3" } };
		string[] categories = { "hair", "eyes", "body", "tail" };
		drag.MenuPanel = new GameObject[categories.Length];
		for (int i = 0; i < categories.Length; i++)
		{
			GameObject category = drag.MenuPanel[i] = Build.Obj(categories[i] + "Panel", panel, -11, 0);
			category.SetActive(false);
			if (i == 0) drag.curPanel = category;
			HomeButton(categories[i] + "Btn", root, -7, -2 - i).onClick.AddListener(() => drag.logicFunc(category));
			GameObject part = pony.transform.Find(parts[i]).gameObject;
			for (int j = 0; j < 2; j++)
			{
				GameObject item = Build.Obj(items[i][j], category, -11, 3 - 2 * j);
				item.Add<Image>().sprite = Build.Blank(items[i][j], 1, 1);
				item.Add<BoxCollider2D>();
				TapElemScript tap = item.Add<TapElemScript>();
				tap.SelectedElem = part;
				tap.UnlockLvl = j * (4 + 2 * i);
				GameObject locker = Build.Obj("locker", item, -11, 3 - 2 * j);
				locker.Add<lockerScript>();
				HomeText("Text", locker, -11, 3 - 2 * j);
			}
		}
		view.panelColor = Build.Obj("panelColor", root, -5.5f, -20);
		view.panelColor.Add<colorPanelScript>().pos = Build.Obj("panelColorDot", root, -5.5f, -5).transform;
		view.panelColorChanger = Build.Sprite("panelColorChanger", view.panelColor, -5.5f, -20, 3, 1);
		view.panelColorChanger.Add<ColorSelect>();
		view.hideBtn = Build.Button("hideBtn", view.panelColor, -5.5f, -19);

		view.pause = Popups.Make<MPause>("pause");
		view.finish = Popups.Make<MFinish>("finish");
	}

	static Text HomeText(string name, GameObject parent, float x, float y)
	{
		return Build.Obj(name, parent, x, y).Add<Text>();
	}

	/// <summary>A UI Button with its Image.</summary>
	static Button HomeButton(string name, GameObject parent, float x, float y)
	{
		GameObject g = Build.Obj(name, parent, x, y);
		g.Add<Image>();
		return g.Add<Button>();
	}

	static Image[] HomeImages(GameObject parent, params string[] names)
	{
		Image[] images = new Image[names.Length];
		for (int i = 0; i < names.Length; i++) images[i] = Build.Obj(names[i], parent).Add<Image>();
		return images;
	}
}
