/*
 * Builds the object trees of the menu scene and of the play scenes, runs frames, sends text
 * commands to objects by name and renders the visible UI as text. Start installs Load as the scene
 * loader before loading "Main", so each Application.LoadLevel call comes back into BuildMenu or
 * BuildPlay. Both builders keep "UI Root" inactive while they wire fields and activate it last.
 * ScreenText needs the MainGUI.instance and "UI Root" that each builder creates.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: builds the objects that the menu scene ("Main") and the play scenes hold, as
/// the engine would load them, sends typed messages and reads what is on screen.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// These scene lists go to the stage, practice and time-attack pages; Load builds every name
	/// other than "Main" as a play scene.
	/// </summary>
	public static readonly string[] stageScenes = { "Stage1", "Stage2", "Stage3", "Stage4", "Stage5" };
	public static readonly string[] practiceScenes = { "Practice1", "Practice2", "Practice3", "Practice4" };
	public static readonly string[] timeAttackScenes = { "TimeAttack1", "TimeAttack2", "TimeAttack3" };

	public static void Start()
	{
		// Set before LoadLevel; otherwise EngineHost.Load would destroy the old roots and build
		// nothing.
		EngineHost.sceneLoader = Load;
		Application.LoadLevel("Main");
		// This one frame runs Start on the new behaviours, for example MainGUI.Start, which calls
		// SetMode and opens the page for its mode.
		Frames(1);
	}

	/// <summary>
	/// Each frame is a thirtieth of a second, so Frames(30) is one second, scaled by Time.timeScale
	/// inside Frame.
	/// </summary>
	public static void Frames(int count)
	{
		for(int i = 0; i < count; i++)
			EngineHost.Frame(1f / 30);
	}

	// "<object> <message> [argument]": the message goes to the active object of that name.
	public static void Send(string line)
	{
		// The split is on single spaces, so two spaces in a row give an empty word and shift the
		// message name and the argument.
		string[] words = line.Split(' ');
		GameObject target = GameObject.Find(words[0]);
		if(target == null)
		{
			Console.WriteLine("no active object " + words[0]);
			return;
		}
		object value = null;
		// A word is tried as bool first, then as int, otherwise kept as text: "true" becomes true,
		// "3" becomes 3 and "Stage2" stays a string. Words after the third are ignored.
		if(words.Length > 2)
			value = bool.TryParse(words[2], out bool b) ? b : int.TryParse(words[2], out int n) ? n : words[2];
		target.SendMessage(words[1], value);
	}

	// The level, the page and pause state, the camera, then each visible label, sprite and button.
	public static string ScreenText()
	{
		StringBuilder screen = new StringBuilder("level " + Application.loadedLevelName);
		// Only the menu scene fills pages; in a play scene the array stays empty, so no page is
		// printed.
		if(MainGUI.instance.pages.Length > 0) screen.Append(", page " + MainGUI.instance.mode);
		// ClickGamePlayResume sets a time scale of 0 when it pauses.
		if(Time.timeScale == 0) screen.Append(", paused");
		SmoothFollow camera = MainGUI.instance.followCamera;
		// followCamera is set only in play scenes. Each value is printed with one decimal.
		if(camera != null) screen.AppendFormat(", camera distance {0:F1} angle {1:F1} turn {2:F1}", camera.distance, camera.angle, camera.rotationY);
		screen.AppendLine();
		foreach(MonoBehaviour b in GameObject.Find("UI Root").GetComponentsInChildren<MonoBehaviour>())
		{
			// Only the direct parent's name is prefixed, so same-named children stay apart, as in
			// "Slot0/Lock" and "StageButton/Lock".
			string path = (b.transform.parent != null ? b.transform.parent.name + "/" : "") + b.name;
			// Each behaviour prints at most one line, and a label is checked first. A sprite
			// filled below 1 adds the fraction, so a fill of 0.5 shows as "[bar 0.5]".
			if(b is UILabel label) screen.AppendLine("  " + path + ": " + label.text);
			else if(b is UISprite sprite) screen.AppendLine("  " + path + " [" + sprite.spriteName + (sprite.fillAmount < 1 ? " " + sprite.fillAmount : "") + "]");
			else if(b is NguiButton || b is URLButton || b is StageBtnClick || b is GarageSelect) screen.AppendLine("  " + path + " (button)");
		}
		return screen.ToString();
	}

	static void Load(string level)
	{
		// LoadLevel has already destroyed the root objects not kept by DontDestroyOnLoad. The
		// GameController and StageManager kept from the first menu build survive, and a rebuilt
		// copy destroys itself in Awake.
		if(level == "Main") BuildMenu();
		else BuildPlay(level);
	}

	static void BuildMenu()
	{
		new GameObject("GameController").AddComponent<GameController>();
		new GameObject("StageManager").AddComponent<StageManager>();
		new GameObject("NGAdmob").AddComponent<NGAdmob>().maxTryCount = 10;

		GameObject ui = new GameObject("UI Root");
		ui.SetActive(false);
		MainGUI gui = ui.AddComponent<MainGUI>();
		gui.moreURL = "http://more.example/games";
		GameObject prefabs = Child(ui, "Prefabs");
		// The templates below Prefabs stay inactive even after "UI Root" is activated.
		prefabs.SetActive(false);

		// Page hides every page it builds; MainGUI's SetMode shows the one for the current mode.
		GameObject main = Page(ui, "MainMenu", "01_MainBG", "02_Facebook", "05_MoreBtn");
		Child(main, "06_Rate").AddComponent<URLButton>().androidURL = "http://rate.example/game";
		GameObject theme = Page(ui, "Theme");
		theme.AddComponent<ThemeGUI>();
		Label(theme, "Title", "Stage / Practice / Time Attack / Hot");

		StagePage stage = Page(ui, "Stage", "10_StageMenuBack", "13_StageTopGarage").AddComponent<StagePage>();
		stage.sceneNames = stageScenes;
		stage.scrollGrid = Child(stage.gameObject, "Grid");
		stage.stageButtonPrefab = StageButton(prefabs);

		PracticePage practice = Page(ui, "Practice", "10_StageMenuBack").AddComponent<PracticePage>();
		practice.sceneNames = practiceScenes;
		practice.scrollGrid = Child(practice.gameObject, "Grid");
		practice.stageButtonPrefab = StageButton(prefabs);

		TimeAttackPage timeAttack = Page(ui, "TimeAttack", "10_StageMenuBack").AddComponent<TimeAttackPage>();
		timeAttack.sceneNames = timeAttackScenes;
		timeAttack.lbStep = Label(timeAttack.gameObject, "Step", "-");
		timeAttack.lbRank = Label(timeAttack.gameObject, "Rank", "-");

		GameObject hot = Page(ui, "Hot", "10_StageMenuBack");

		GameObject garage = Page(ui, "Garage", "73_GarageOK");
		GarageGUI garageGUI = garage.AddComponent<GarageGUI>();
		garageGUI.objs = new EnableGUI[] { Label(garage, "Coin", "").gameObject.AddComponent<GameCoin>(), Label(garage, "Trophy", "").gameObject.AddComponent<TotalTrophy>() };
		garageGUI.carBuyPopup = Label(garage, "CarBuyPopup", "Win coins in the stages to buy cars").gameObject;
		// Slot i carries car index i, and RefreshGarage indexes each car array by it. Every array
		// below therefore needs at least four entries in the same car order; for example, slot 1
		// shows price 2000 and speed 50.
		gui.garageSelects = new GarageSelect[] { Slot(garage, 0), Slot(garage, 1), Slot(garage, 2), Slot(garage, 3) };
		gui.carNames = new string[] { "Clius", "Van", "Roadster", "Buggy" };
		// RefreshGarage treats a price of 0 as owned without purchase, and here that is only car
		// 0.
		gui.carPrices = new int[] { 0, 2000, 3000, 8000 };
		gui.carSpriteNames = new string[] { "car_clius", "car_van", "car_roadster", "car_buggy" };
		gui.carSpeeds = new float[] { 60, 50, 80, 70 };
		gui.carPowers = new float[] { 50, 80, 70, 90 };
		gui.carControls = new float[] { 70, 60, 60, 50 };

		// The order must match the GUIMode enum, from MAIN_MENU at 0 to GARAGE at 6, because
		// SetMode and RefreshGarage index pages by (int)mode.
		gui.pages = new GameObject[] { main, theme, stage.gameObject, practice.gameObject, timeAttack.gameObject, hot, garage };
		ui.SetActive(true);
	}

	static void BuildPlay(string level)
	{
		GameObject car = new GameObject("CliusCar1");
		car.AddComponent<Car>();
		// The child is named by RP3D.GetCarName and sits under the object that holds Car.
		new GameObject(RP3D.GetCarName()).transform.parent = car.transform;
		SmoothFollow camera = new GameObject("Main Camera").AddComponent<SmoothFollow>();
		camera.target = car.transform;

		GameObject ui = new GameObject("UI Root");
		ui.SetActive(false);
		MainGUI gui = ui.AddComponent<MainGUI>();
		// MainGUI.Start reads this camera's wantedDistance for ResetCamera, and ScreenText prints
		// the camera only when it is set.
		gui.followCamera = camera;
		Label(ui, "Stage", level);
		Panel(ui, "GamePlay", "23_GamePlayCameraZoom", "24_GamePlayCameraDefult", "29_GamePlayPause");
		gui.pausePanel = Panel(ui, "GamePause", "38_GamePausePlay", "39_GamePauseRetry", "40_GamePauseMenu");
		// ClickGamePlayResume shows this panel when it sets the time scale to 0.
		gui.pausePanel.SetActive(false);

		// No race is run here: the panel that its end would open is open from the start.
		bool timeAttack = GameController.instance.gameMode == GameController.GameMode.TIMEATTACK;
		// This reads GameController.instance, which was kept from the menu scene. Exactly one of
		// the two result panels ends up active, chosen by whether the mode is time attack.
		Panel(ui, "GameResult", "46_GameSuccessNext", "47_GameSuccessMenu", "58_GameFailRetry", "59_GameFailMenu").SetActive(!timeAttack);
		TimeAttackSuccess success = Panel(ui, "TimeAttackSuccess").AddComponent<TimeAttackSuccess>();
		success.lbTitle = Label(success.gameObject, "Title", "");
		success.lbStep = Label(success.gameObject, "Step", "");
		success.lbPrize = Label(success.gameObject, "Prize", "");
		success.lbBestStep = Label(success.gameObject, "BestStep", "");
		success.lbRank = Label(success.gameObject, "Rank", "-");
		success.lbWorldBest = Label(success.gameObject, "WorldBest", "-");
		success.gameObject.SetActive(timeAttack);
		ui.SetActive(true);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Each button name gets its own child object with NguiButton, which ScreenText lists as
	/// "(button)".
	/// </summary>
	static GameObject Panel(GameObject parent, string name, params string[] buttons)
	{
		GameObject panel = Child(parent, name);
		foreach(string button in buttons)
			Child(panel, button).AddComponent<NguiButton>();
		return panel;
	}

	static GameObject Page(GameObject ui, string name, params string[] buttons)
	{
		GameObject page = Panel(ui, name, buttons);
		page.SetActive(false);
		return page;
	}

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(GameObject parent, string name, string spriteName)
	{
		UISprite sprite = Child(parent, name).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// The button is built under the inactive Prefabs object as a template for the page to copy.
	/// </summary>
	static GameObject StageButton(GameObject prefabs)
	{
		StageBtnClick button = Child(prefabs, "StageButton").AddComponent<StageBtnClick>();
		button.lbStage = Label(button.gameObject, "Number", "");
		button.lbAward = Label(button.gameObject, "Award", "");
		button.lbLapTime = Label(button.gameObject, "LapTime", "");
		// StageBtnClick's SetLock switches these lock and coming-soon sprites on and off.
		button.lockObject = Sprite(button.gameObject, "Lock", "icon_lock").gameObject;
		button.commingSoonObject = Sprite(button.gameObject, "Soon", "comming_soon").gameObject;
		return button.gameObject;
	}

	static GarageSelect Slot(GameObject garage, int carIndex)
	{
		GarageSelect slot = Child(garage, "Slot" + carIndex).AddComponent<GarageSelect>();
		slot.carIndex = carIndex;
		slot.m_uspCar = Sprite(slot.gameObject, "Car", "");
		slot.m_uspSpeed = Sprite(slot.gameObject, "Speed", "bar");
		slot.m_uspBreak = Sprite(slot.gameObject, "Power", "bar");
		slot.m_uspControl = Sprite(slot.gameObject, "Control", "bar");
		slot.m_uspLock = Sprite(slot.gameObject, "Lock", "icon_lock");
		slot.m_uspBuy = Sprite(slot.gameObject, "Buy", "");
		slot.m_uspSelect = Sprite(slot.gameObject, "Select", "select_frame");
		slot.m_ulbCarName = Label(slot.gameObject, "Name", "");
		slot.m_ulbCarPrice = Label(slot.gameObject, "Price", "");
		// The buy button shares an object with the Buy sprite.
		slot.m_pBuyBtn = slot.m_uspBuy.gameObject.AddComponent<CarBuyButton>();
		return slot;
	}
}
