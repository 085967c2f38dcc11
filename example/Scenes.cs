// The two scenes that the Unity editor would hold, built as their scene files would: the menu
// ("MainPage") and the flight ("LoadLevelScene"), with the object names that the scripts look up.
// Each camera is a pixel camera whose screen is 960 by 640.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Any name other than "MainPage" builds the flight scene.
	/// </summary>
	public static void Build(string name) {
		if (name == "MainPage") MainPage();
		else Flight();
	}

	/// <summary>
	/// The parent is set before the position, so x and y are relative to the parent; Target
	/// afterwards sets a world position instead.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static T Add<T>(string name, GameObject parent, float x, float y) where T : Component, new() {
		return Make(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// A 100 by 60 box centred on the object, so at scale 1 a touch within 50 pixels sideways and
	/// 30 up or down of its screen point lands on it.
	/// </summary>
	static tk2dButton Button(GameObject g, Camera camera) {
		g.AddComponent<Collider>().size = new Vector3(100, 60, 1);
		tk2dButton button = g.AddComponent<tk2dButton>();
		button.viewCamera = camera;
		return button;
	}

	static void MainPage() {
		// This object is the menu's camera: a screen point (x, y) falls on world (x - 480, y -
		// 320), so the screen's centre is the world origin, where the page on screen sits.
		GameObject ctrl = Make("MainPageCtrl", null, -480, -320);
		Camera camera = ctrl.AddComponent<Camera>();
		ctrl.AddComponent<SceneCtrl>();
		ctrl.AddComponent<GameData>();

		// Every page starts 1000 above the origin, off screen, until SceneCtrl moves or slides it
		// in; once in place, the start button at (0, 150) is under screen point (480, 470).
		GameStartMenuCtrl start = Add<GameStartMenuCtrl>("GameStart", null, 0, 1000);
		start.startButton = Button(Make("start", start.gameObject, 0, 150), camera);
		start.settingButton = Button(Make("setting", start.gameObject, 0, 50), camera);
		start.helpButton = Button(Make("help", start.gameObject, 0, -50), camera);
		start.exitButton = Button(Make("exit", start.gameObject, 0, -150), camera);
		start.moregamenbutton = Button(Make("more", start.gameObject, 300, -250), camera);

		GameHelp help = Add<GameHelp>("Help", null, 0, 1000);
		help.title = Add<tk2dSprite>("title", help.gameObject, 0, 250);
		help.page = Make("page", help.gameObject, 0, 0);
		help.pages = new GameObject[4];
		// Help pages lie one 960-pixel screen width apart inside "page", so shifting "page" by
		// -960 puts the second page where the first was.
		for (int i = 0; i < 4; i++) help.pages[i] = Make("page" + (i + 1), help.page, i * 960, 0);
		help.leftButton = Button(Make("left", help.gameObject, -400, 0), camera);
		help.rightButton = Button(Make("right", help.gameObject, 400, 0), camera);
		help.backButton = Button(Make("back", help.gameObject, -400, -250), camera);
		help.playButton = Button(Make("play", help.gameObject, 400, -250), camera);

		GameObject levels = Make("LevelSelect", null, 0, 1000);
		// One LevelK head per entry of GameData.levelkstar, 200 apart from x -300.
		for (int k = 0; k < GameData.levelkstar.Length; k++) {
			LevelK head = Add<LevelK>("levelk" + k, levels, k * 200 - 300, 250);
			head.id = k;
			head.levelklock = Make("lock", head.gameObject, 0, 0);
			head.needstarstext = Add<tk2dTextMesh>("needstars", head.gameObject, 0, -30);
		}
		// Only these five level tiles are built; other level numbers have no tile.
		int[] numbers = { 1, 2, 6, 11, 16 };
		for (int i = 0; i < numbers.Length; i++) {
			LevelButton tile = Add<LevelButton>("level" + numbers[i], levels, i * 150 - 300, 0);
			tile.level = numbers[i];
			// Five levels to a head: levels 1 and 2 give 0, 6 gives 1, 11 gives 2 and 16 gives 3.
			tile.levelkId = (numbers[i] - 1) / 5;
			tile.button = Button(tile.gameObject, camera);
			tile.sprite = tile.gameObject.AddComponent<tk2dSprite>();
			tile.number = Add<tk2dSprite>("number", tile.gameObject, 0, 10);
			tile.stars = new tk2dSprite[3];
			for (int s = 0; s < 3; s++) {
				tile.stars[s] = Add<tk2dSprite>("star" + (s + 1), tile.gameObject, s * 30 - 30, -30);
				// Stars start dark grey.
				tile.stars[s].color = new Color(0.3f, 0.3f, 0.3f, 1);
			}
			tile.suo = Add<tk2dSprite>("suo", tile.gameObject, 0, 0);
		}
		// A page with no components, so that a slide to "GameSetting" finds an object.
		Make("GameSetting", null, 0, 1000);
	}

	/// <summary>
	/// A trigger box placed at a world position; both rings and the stop point are made here.
	/// </summary>
	static GameMissonTarget Target(string name, Vector3 position, Vector3 size) {
		GameMissonTarget target = Add<GameMissonTarget>(name, null, 0, 0);
		target.transform.position = position;
		Collider box = target.gameObject.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = true;
		return target;
	}

	static GameMissonTarget Ring(string name, Vector3 position) {
		// Rings are 20 by 20 across and only 2 deep, a thin window around their centre.
		GameMissonTarget ring = Target(name, position, new Vector3(20, 20, 2));
		ring.targetName = "FlyPoint";
		// Rings go on layer 11 and carry a renderer, which gives the host's show command a colour
		// to print.
		ring.gameObject.layer = 11;
		ring.gameObject.AddComponent<Renderer>();
		return ring;
	}

	static void Flight() {
		Make("GameData", null, 0, 0).AddComponent<GameData>();

		plane gamePlane = Add<plane>("GamePlane", null, 0, 0);
		// At 30 frames a second the plane moves 40/30 forward and 2/30 up each frame, so after 2.5
		// seconds of frames it is at (0, 5, 100), the first ring's centre.
		gamePlane.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 2, 40);
		// A solid box, not a trigger: two such boxes never raise trigger events between each
		// other.
		Make("landCube", gamePlane.gameObject, 0, 0).AddComponent<Collider>().size = new Vector3(4, 2, 4);
		// The hit box is larger than the landing box and, like it, no trigger, so its events come
		// only from trigger boxes such as the targets.
		Add<HitDetect>("HitDetect", gamePlane.gameObject, 0, 0).gameObject.AddComponent<Collider>().size = new Vector3(6, 3, 6);
		ThirdCameraCtrl view = Add<ThirdCameraCtrl>("ThirdCamera", gamePlane.gameObject, 0, 0);
		view.gameObject.AddComponent<Camera>();
		view.firstPoint = new Vector3(0, 1, 2);
		view.thirdPoint = new Vector3(0, 5, -15);
		// The camera starts at the chase point, matching ChangeThird's position while isfrist is
		// still false.
		view.transform.localPosition = view.thirdPoint;
		gamePlane.ThirdCamera = view.gameObject;

		MissionCtrl mission = Add<MissionCtrl>("a_Mission", null, 0, 0);
		// A 20 second limit, which MissionCtrl.Start keeps as the value ResetMisson restores.
		mission.time = 20;
		// Listed in the order MissionCtrl makes them current: two rings, then the stop point.
		mission.targets = new GameMissonTarget[] {
			Ring("FlyPoint1", new Vector3(0, 5, 100)),
			Ring("FlyPoint2", new Vector3(0, 12, 250)),
			Target("StopPoint", new Vector3(0, 0, 700), new Vector3(60, 10, 60))
		};

		// The HUD sits far below the flight, so that its boxes never meet the world's.
		GameObject ui = Make("a_FlyUICamera", null, -480, -10320);
		Camera camera = ui.AddComponent<Camera>();
		FlyUICtrl hud = ui.AddComponent<FlyUICtrl>();
		// The HUD camera and the buttons' parent are one object, so a button's local position is
		// its screen point: this one answers a tap at (900, 600).
		hud.menuButton = Button(Make("menuButton", ui, 900, 600), camera);
		hud.menuButtonSprite = hud.menuButton.gameObject.AddComponent<tk2dSprite>();
		// The pause button starts with the stop sprite.
		hud.menuButtonSprite.SetSprite("t_stop");
		hud.viewButton = Button(Make("viewButton", ui, 780, 600), camera);
		// The stick's rest point is screen (150, 150).
		hud.ctrlBar = Button(Make("ctrlBar", ui, 150, 150), camera);
		hud.cabin1 = Add<tk2dSprite>("cabin1", ui, 480, 305);
		hud.cabin2 = Add<tk2dSprite>("cabin2", ui, 480, -381);
		hud.ragder = Make("radar", ui, 880, 80);
		hud.timetext = Add<tk2dTextMesh>("timetext", ui, 480, 600);

		// Both menus sit at the screen centre (480, 320); a button at (-150, 100) inside one is
		// under screen (330, 420), and one at (150, -100) under (630, 220).
		hud.stopMenu = Add<GameStopMenu>("GameStopMenu", ui, 480, 320);
		GameObject menu = hud.stopMenu.menu = Make("menu", hud.stopMenu.gameObject, 0, 0);
		hud.stopMenu.continueButton = Button(Make("continue", menu, -150, 100), camera);
		hud.stopMenu.retryButton = Button(Make("retry", menu, 150, 100), camera);
		hud.stopMenu.settingButton = Button(Make("setting", menu, -150, -100), camera);
		hud.stopMenu.levelButton = Button(Make("levelselect", menu, 150, -100), camera);

		hud.gameoverMenu = Add<GameOverMenu>("GameOverMenu", ui, 480, 320);
		menu = hud.gameoverMenu.menu = Make("menu", hud.gameoverMenu.gameObject, 0, 0);
		hud.gameoverMenu.tip = Add<tk2dSprite>("tip", menu, 0, 100);
		hud.gameoverMenu.reTryButton = Button(Make("retry", menu, -150, -100), camera);
		hud.gameoverMenu.levelSelectButton = Button(Make("levelselect", menu, 150, -100), camera);
		hud.winMenu = Add<WinMenu>("WinMenu", ui, 480, 320);

		// 54 units of ladder for each 20 of height, and a readout in units of height.
		HightGraduation ladder = Add<HightGraduation>("HightGraduation", ui, 880, 320);
		ladder.gameToWorldScale = 2.7f;
		ladder.showValueScale = -0.3704f;
		// The readout sits 60 left of the ladder, at screen (820, 320).
		ladder.speedValueText = Add<tk2dTextMesh>("height", ladder.gameObject, -60, 0);
		ladder.numberParent = Make("numbers", ladder.gameObject, 0, 0);
		ladder.numberMesh = Make("number", ladder.gameObject, 0, 0);
		ladder.numberMesh.AddComponent<tk2dTextMesh>();
		// Copies made from this template with Object.Instantiate start with the same zero scale.
		ladder.numberMesh.transform.localScale = new Vector3(0, 0, 0);
	}
}
