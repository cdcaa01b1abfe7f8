// Stands in for the engine's scene files of the pieces that no game scene uses: Example (the UI pieces, the sound
// panel and the side-scroller pieces, each on an object with the names its code finds) and MoreGames (the
// cross-promotion list).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>A blank sprite without a collider (art only).</summary>
	static GameObject Pic(string name, GameObject parent, float x, float y, float width = 1, float height = 1)
	{
		GameObject g = Build.Obj(name, parent, x, y);
		g.Add<SpriteRenderer>().sprite = Build.Blank(name, width, height);
		return g;
	}

	/// <summary>A sprite that MoveCam leaves to its own touch (tag Btn) rather than dragging the camera.</summary>
	static GameObject Btn(GameObject g) { g.tag = "Btn"; return g; }

	static MButton SmallButton(string name, GameObject parent, float x, float y)
	{
		return Btn(Build.Button(name, parent, x, y, 0.5f, 0.5f).gameObject).GetComponent<MButton>();
	}

	static GameObject Align(string name, GameObject parent, float x, float y, MUIComponent.AligmentType type, float padX, bool units)
	{
		MUIComponent c = Build.Sprite(name, parent, x, y).Add<MUIComponent>();
		c.aligment = type;
		c.aligmentPadding = new Vector2(padX, 0);
		c.aligmentInUnits = units;
		return c.gameObject;
	}

	public static void Example()
	{
		Camera cam = Build.Camera(4);
		MoveCam move = cam.gameObject.Add<MoveCam>();
		move.PointLD = new Vector3(-10, -6);
		move.PointRU = new Vector3(10, 6);
		Btn(Build.Sprite("CamAdd", null, 2.5f, 3.5f, 0.5f, 0.5f));
		Btn(Build.Sprite("CamRem", null, 1.5f, 3.5f, 0.5f, 0.5f));
		GameObject root = Build.Obj("Example");
		Build.ButtonSounds(root);

		// UI pieces: alignment to each side (padding in hundredths, in units, none)
		Align("alignLeft", root, 0, 1, MUIComponent.AligmentType.LEFT, 50, false);
		Align("alignRight", root, 0, 1, MUIComponent.AligmentType.RIGHT, -0.5f, true);
		GameObject top = Align("alignTop", root, -1, 0, MUIComponent.AligmentType.TOP, 0, false);
		Align("alignBottom", root, 2.5f, 0, MUIComponent.AligmentType.BOTTOM, 0, false);
		Sprite[] frames = new Sprite[4];
		for (int i = 0; i < 4; i++) frames[i] = Build.Blank("frame" + (i + 1), 1, 1);
		MAnimatedSprite once = Pic("animOnce", root, -2, 2.5f).Add<MAnimatedSprite>();
		once.frames = frames;
		once.framesSequence = new int[0];
		once.firstFrame = 1;
		once.lastFrame = 4;
		once.once = true;
		MAnimatedSprite loop = Pic("animLoop", root, -1, 2.5f).Add<MAnimatedSprite>();
		loop.frames = frames;
		loop.framesSequence = new[] { 1, 2, 3, 2 };
		DragScroller carousel = Btn(Build.Obj("carousel", root, 0, 1.5f)).Add<DragScroller>();
		carousel.gameObject.Add<BoxCollider2D>();
		carousel.items = new Sprite[5];
		for (int i = 0; i < 5; i++) carousel.items[i] = Build.Blank("item" + (i + 1), 1, 1);
		carousel.leftarrow = SmallButton("leftArrow", root, -2, 1.5f).gameObject;
		carousel.rightarrow = SmallButton("rightArrow", root, 2, 1.5f).gameObject;
		GameObject card = Pic("card", null, 0, 0);
		card.Add<MSprite>();
		carousel.sprite = Build.Prefab(card);
		GameObject label = Build.Obj("colorTxt", root, 0, 3);
		label.Add<MeshRenderer>();
		label.Add<TextMesh>().text = "colour";
		label.Add<LabelUpUi>();
		Build.Sprite("keyboard", root, 1, 2.5f, 0.5f, 0.5f).Add<DownScript>();
		Pic("sorted", root, 0, 0).Add<MSortingLayer>();
		Pic("upper", root, 0.5f, 0).Add<rendUpUi>();
		InitPanel panel = Pic("panel", root, 0, 8, 4, 1).Add<InitPanel>();
		panel.dot = Build.Obj("panelDot", root, 0, 0.5f).transform;
		panel.timeShow = 1;
		MoveBacks backs = Build.Obj("moveBacks", root).Add<MoveBacks>();
		backs.back1 = Build.Obj("back1", backs.gameObject, 0, 3.5f);
		backs.back2 = Build.Obj("back2", backs.gameObject, 6, 3.5f);
		backs.back1.Add<Image>();
		backs.back2.Add<Image>();
		Build.Obj("fps", root).Add<FPS>().T = Build.Obj("fpsText", root, -2, 3.5f).Add<Text>();
		MatrixController matrix = Build.Obj("matrix", root).Add<MatrixController>();
		GameObject simbol = Build.Label("simbol", null, 0, 20).gameObject;
		FallSimbol fall = simbol.Add<FallSimbol>();
		fall.mc = matrix;
		fall.Field = Build.Obj("trail", simbol, 0, 20);
		fall.ElementExample = Build.Prefab(Build.Label("letter").gameObject);
		matrix.mainElem = Build.Prefab(simbol);
		TakeFoto photo = Build.Obj("photo", root).Add<TakeFoto>();
		photo.photoBtn = SmallButton("photoBtn", root, -2.5f, -0.5f);
		photo.rendToOff = new[] { Build.Label("ScreenshotManagerLabel", root, 0, -1).gameObject };
		photo.objToOff = new[] { top };
		Build.Sound("photoSnd", root);
		Build.Sprite("bomb", root, 2.5f, 2.5f, 0.5f, 0.5f).Add<AutoDestroy>();
		Basics basics = root.Add<Basics>();
		basics.cubeA = Pic("cubeA", root, -2.5f, -1.5f, 0.3f, 0.3f).transform;
		basics.cubeB = Pic("cubeB", root, 2.5f, -1.5f, 0.3f, 0.3f).transform;
		root.Add<Sequences>().target = Pic("seqTarget", root, -2, 0, 0.3f, 0.3f).transform;

		// side-scroller pieces: a looping sky, looping ground with spawns, the frog that they hit
		ScrollingScript sky = Build.Obj("sky", root).Add<ScrollingScript>();
		sky.isLooping = true;
		sky.speed = new Vector2(2, 0);
		sky.direction = new Vector2(-1, 0);
		Pic("sky1", sky.gameObject, 0, 0, 8, 8).Add<MSprite>();
		Pic("sky2", sky.gameObject, 8, 0, 8, 8).Add<MSprite>();
		CreateElemScript ground = Build.Obj("ground", root).Add<CreateElemScript>();
		ground.isLooping = true;
		ground.speed = new Vector2(3, 0);
		ground.direction = new Vector2(-1, 0);
		Build.Sprite("f1", ground.gameObject, 0, -2.5f, 8, 1).GetComponent<Collider2D>().isTrigger = true;
		Build.Sprite("f2", ground.gameObject, 8, -2.5f, 8, 1).GetComponent<Collider2D>().isTrigger = true;
		GameObject stone = Build.Prefab(Pic("stone", null, 0, 0, 0.5f, 0.5f));
		GameObject bonus = Build.Sprite("bonus", null, 0, 0, 0.5f, 7);
		bonus.GetComponent<Collider2D>().isTrigger = true;
		Build.Prefab(bonus);
		ground.elemsfloor = new[] { stone, stone, stone, stone, stone, stone, stone, stone, bonus, bonus };
		Build.Obj("startPos", root, -1.5f, -2);
		Build.Sprite("elem_shade", root, -1.5f, -2.75f, 2, 0.5f);
		GameObject frog = Build.Sprite("frog", root, 0, 0);
		frog.Add<Rigidbody2D>();
		frog.Add<Dscript>();
		frog.Add<HitTestScript>();
		frog.Add<D2Script>();
		Build.Sound("hittestbot", root);
		Build.Sound("bonus1", root);
		Build.Sound("bonus2", root);
		Build.Obj("column", root, 1.5f, 0).Add<changeElemScript>().prefabs = new[] { stone };
		GameObject saw = Pic("hand", root, 2, -1);
		saw.Add<Rigidbody2D>().isKinematic = true;
		saw.Add<rotationScript>().speed = 5;
		saw.Add<playerScript>();
		Build.Sound("saw", root);
		GameObject pause = Popups.Make<MPause>("pause");
		// what a game's pause button does, and a caller for ChangePolygon (nothing in the game calls it)
		SmallButton("PauseBtn", root, -2.5f, 3.5f).onClick = b => UnityEngine.Object.Instantiate(pause);
		Pic("shape", root, 2.5f, -3).Add<PolygonCollider2D>();
		SmallButton("swapBtn", root, 1.5f, -3.5f).onClick = b => ChangePolygon.newPolygon("shape", "example/shape2");

		// the sound panel: mute buttons, volume sliders and close
		MSoundPanel sounds = Build.Obj("soundPanel", root, 0, 5).Add<MSoundPanel>();
		sounds.sbtn = SmallButton("SoundBtn", sounds.gameObject, -2.5f, 5);
		sounds.mbtn = SmallButton("MusicBtn", sounds.gameObject, -2.5f, 4.5f);
		sounds.closeBtn = SmallButton("CloseBtn", sounds.gameObject, 2.5f, 5.5f);
		sounds.sslider = Btn(Build.Slider("SoundSlider", sounds.gameObject, 0, 5).gameObject).GetComponent<MSlider>();
		sounds.mslider = Btn(Build.Slider("MusicSlider", sounds.gameObject, 0, 4.5f).gameObject).GetComponent<MSlider>();

		// scripts with nothing to show: one object each
		foreach (Type t in new[] { typeof(NewGame), typeof(TriggerScript), typeof(BackScript), typeof(downScript), typeof(Test), typeof(KillScript),
			typeof(NonScaleButton), typeof(TileScript), typeof(SceneScroller), typeof(MVC.Scroller.ScrollerController), typeof(MVC.Scroller.ScrollerModel), typeof(MVC.Scroller.ScrollerView) })
			Pic(t.Name, root, 0, -10).AddComponent(t);
	}

	/// <summary>The cross-promotion list of this game (its bundle id), open: it asks the server at start.</summary>
	public static void MoreGames()
	{
		MoreGames more = Build.Obj("MoreGames").Add<MoreGames>();
		more.bundleID = "com.example.ponypet";
		more.AppListEnable = true;
	}
}
