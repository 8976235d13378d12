/*
 * Registers one builder per scene name with Engine and, when a builder runs, creates that scene's
 * GameObjects and components and fills the fields the game's scripts read. Small helpers (Make,
 * Add, Label, Picture, At) create single objects. Larger ones (Sounds, Settings, Lock, Bus, Level)
 * put together groups that repeat within or across scenes. The static arrays and materials are
 * built once when the class is first used, so every scene load reuses the same instances.
 * Engine.LoadScene runs a builder with waking held back, so Awake and OnEnable reach these
 * components only after the whole scene exists and every field set here is in place.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code from the real classes and wired as the editor would.
/// </summary>
public static class Scenes
{
	// Art is made once for the run and shared by the scenes, as assets are.
	public static AudioClip[] Clips = { new AudioClip { name = "Button" }, new AudioClip { name = "Background" }, new AudioClip { name = "RingCollect" }, new AudioClip { name = "CoinsCounter" }, new AudioClip { name = "Horn" } };
	/// <summary>
	/// Index i here matches CarMaterials[i], garage car i and Bus(i).
	/// </summary>
	public static Color[] CarColors = { new Color(1, 0.5f, 0), new Color(0.2f, 0.6f, 0.2f) };
	/// <summary>
	/// Static initializers run in textual order, so CarColors must stay above this line; if it
	/// moved below, CarColors would still be null here and the type initializer would throw.
	/// </summary>
	public static Material[] CarMaterials = { new Material { name = "Car0", color = CarColors[0] }, new Material { name = "Car1", color = CarColors[1] } };
	public static Material Galvanized = new Material { name = "Galvanized" }, Road = new Material { name = "Road" }, NavMesh = new Material { name = "NavMesh" };
	public static Font[] Fonts = { new Font { name = "Latin" }, new Font { name = "Unicode" } };

	/// <summary>
	/// Must run before Engine.LoadScene, which looks the builder up by name; a name missing from
	/// the dictionary throws KeyNotFoundException.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["MainMenu"] = MainMenu;
		Engine.Scenes["CarSelection"] = CarSelection;
		Engine.Scenes["LevelSelection"] = LevelSelection;
		Engine.Scenes["GamePlay"] = GamePlay;
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.Objects, so anything made here
	/// is part of the scene unless Engine.Prefab later removes it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the new child at its parent's origin; with true, the world origin
		// would be kept, and under a parent at (0,0,140) the child would get a local position of
		// (0,0,-140).
		if (parent != null) go.transform.SetParent(parent.transform, false);
		// Set after parenting: a child of an inactive parent stays inactive in the hierarchy
		// whatever this flag says.
		go.SetActive(active);
		go.tag = tag;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(Make(name, parent));
		label.text = text;
		return label;
	}

	/// <summary>
	/// Returns the Transform because the C0, C1 and C2 fields filled from it are Transforms.
	/// </summary>
	static Transform Picture(string name, GameObject parent)
	{
		return Add<Image>(Make(name, parent)).transform;
	}

	/// <summary>
	/// Sets the world position with y fixed at 0; under a parent the setter converts it to local
	/// space, so PickMarker at (3,0,140) under PickStop at (0,0,140) gets local (3,0,0).
	/// </summary>
	static GameObject At(GameObject go, float x, float z)
	{
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	/// <summary>
	/// Called in MainMenu, CarSelection and GamePlay; LevelSelection makes no ad object.
	/// </summary>
	static void Ads()
	{
		GameObject ads = Make("AdInitializer");
		Add<AdInitializerJS>(ads);
		Add<AdCallingTestJS>(ads);
		Add<AdService>(ads);
	}

	/// <summary>
	/// The SoundController is returned so each scene can hand this same instance to its
	/// controllers; the Sounds component on the same object also points to it.
	/// </summary>
	static SoundController Sounds()
	{
		GameObject go = Make("Sounds");
		SoundController sounds = Add<SoundController>(go);
		sounds.ButtonAudioClip = Clips[0];
		sounds.BackGAudioClip = Clips[1];
		sounds.RingCollectAudioClip = Clips[2];
		sounds.CoinsCounterAudioClip = Clips[3];
		sounds.HornAudioClip = Clips[4];
		Add<Sounds>(go).GameSounds = sounds;
		return sounds;
	}

	/// <summary>
	/// The handler sits on its own root object, while the knob and the C0 to C2 pictures are made
	/// as children of the given panel; gameController may be null, as in MainMenu.
	/// </summary>
	static void Settings(GameObject setting, SoundController sounds, GameController gameController)
	{
		SettingHandler handler = Add<SettingHandler>(Make("SettingHandler"));
		handler.Setting = setting;
		handler.GameSounds = sounds;
		handler.gameController = gameController;
		handler.soundImage = Make("SoundKnob", setting).transform;
		handler.C0 = Picture("C0", setting);
		handler.C1 = Picture("C1", setting);
		handler.C2 = Picture("C2", setting);
	}

	/// <summary>
	/// The LockController goes on the item itself, and the lock image and price text become its
	/// children, named after it; for example, Color3 gets Color3Lock and Color3Price with price
	/// 300.
	/// </summary>
	static LockController Lock(GameObject item, string prefix, int id, int price)
	{
		LockController lockController = Add<LockController>(item);
		lockController.lockImage = Make(item.name + "Lock", item);
		lockController.priceText = Label(item.name + "Price", item);
		lockController.prefix = prefix;
		lockController.id = id;
		lockController.price = price;
		return lockController;
	}

	static void MainMenu()
	{
		Ads();
		SoundController sounds = Sounds();
		// Created inactive, so the settings panel starts hidden until something activates it.
		GameObject setting = Make("Setting", null, false);
		MMController menu = Add<MMController>(Make("MMController"));
		menu.GameSounds = sounds;
		menu.CoinsText = Label("CoinsText", menu.gameObject);
		menu.Loading = Make("Loading", menu.gameObject, false);
		menu.Setting = setting;
		// The main menu has no GameController, so null is passed.
		Settings(setting, sounds, null);
		Add<BlackOutHandler>(Make("BlackOut"));
	}

	static void CarSelection()
	{
		Ads();
		SoundController sounds = Sounds();
		GameObject root = Make("SelectionMenu");
		SelectionMenu menu = Add<SelectionMenu>(root);
		menu.MainMenu = Make("MainMenu", root);
		// The three selection panels start inactive; only MainMenu is visible at first.
		menu.VehicleSelection = Make("VehicleSelection", root, false);
		menu.BusSelection = Make("BusSelection", root, false);
		menu.EnvSelection = Make("EnvSelection", root, false);
		menu.totalCoinsMainMenu = Label("MainMenuCoins", menu.MainMenu);
		menu.totalCoinsVehicleSelection = Label("VehicleSelectionCoins", menu.VehicleSelection);
		menu.totalCoinsEnvoimentSelection = Label("EnvSelectionCoins", menu.EnvSelection);
		menu.PurchaseDialogue = Make("PurchaseDialogue", root, false);
		menu.InsufficentDialogue = Make("InsufficentDialogue", root, false);
		menu.BlackOut = Make("BlackOut", root, false);
		Add<BlackOutHandler>(menu.BlackOut);
		menu.VehicleSelCamera = Make("VehicleSelCamera", root);
		menu.MMCamera = Make("MMCamera", root);
		// The spot where a selected car is shown, at (0,0,10).
		menu.vehicleSelTransforn = At(Make("SelectionSpot", root), 0, 10).transform;
		menu.LoadingScript = Add<LoadingSpin>(Make("LoadingSpin", root));
		menu.LoadingScript.Loading = Make("Loading", menu.LoadingScript.gameObject, false);
		// The TextTranslator keys are looked up in Language.Texts; the English text set here
		// remains when a key is missing.
		Label("PlayText", menu.MainMenu, "Play").gameObject.AddComponent<TextTranslator>().key = "play";
		Label("SelectBusText", menu.BusSelection, "Select bus").gameObject.AddComponent<TextTranslator>().key = "select_bus";

		// MyScript is given the same objects as the menu, so these lines must come after those
		// fields are set.
		MyScript myScript = Add<MyScript>(Make("MyScript"));
		myScript.MainMenu = menu.MainMenu;
		myScript.BusSelection = menu.BusSelection;
		myScript.BlackOut = menu.BlackOut;
		myScript.LoadingScript = menu.LoadingScript;

		menu.mmGarage = Add<MainMenuGarage>(Make("Garage"));
		menu.mmGarage.CarArr = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// Car 0 stands at x -5 with no turn, and car 1 at x 0 turned 30 degrees.
			GameObject car = At(Make("Car" + i, menu.mmGarage.gameObject), 5 * i - 5, 0);
			car.transform.eulerAngles = new Vector3(0, 30 * i, 0);
			VehicleController vehicle = Add<VehicleController>(car);
			vehicle.DefaultCarColor = CarColors[i];
			vehicle.CarMaterial = CarMaterials[i];
			// The renderer and VehicleController.CarMaterial share one Material instance, so a
			// colour change through either shows on both.
			Add<MeshRenderer>(car).material = CarMaterials[i];
			menu.mmGarage.CarArr[i] = car;
		}

		// Built with the constructor so that it gets a RectTransform in place of a plain
		// Transform.
		GameObject content = new GameObject("ColorContent", typeof(RectTransform));
		ColorContentHandler colors = Add<ColorContentHandler>(content);
		colors.sMenu = menu;
		// Ten colour items with ids 0 to 9 and prices 0 to 900, so Color0 costs nothing.
		for (int i = 0; i < 10; i++)
		{
			GameObject item = Make("Color" + i, content);
			Add<Toggle>(item);
			Lock(item, "ColorLock", i, 100 * i);
		}

		GameObject jeep = Make("JeepColours");
		ColourSelectionManager jeepColours = Add<ColourSelectionManager>(jeep);
		menu.gamePlayColor = jeepColours;
		jeepColours.galvanized = Galvanized;
		jeepColours.DiaLog = Make("JeepPurchaseDialogue", jeep, false);
		jeepColours.NoAd = Make("NoCoinsPanel", jeep, false);
		jeepColours.totalCoinsVehicleSelection = Label("JeepCoins", jeep);
		jeepColours.ColorButtons = new GameObject[4];
		// Four jeep colour buttons with ids 0 to 3 and prices 0, 100, 200 and 300.
		for (int i = 0; i < 4; i++)
		{
			jeepColours.ColorButtons[i] = Make("JeepColour" + i, jeep);
			Lock(jeepColours.ColorButtons[i], "ButtonLock", i, 100 * i);
		}
		// Uses the same Galvanized instance that jeepColours.galvanized holds.
		Add<MeshRenderer>(Make("Jeep", jeep)).material = Galvanized;

		GameObject translation = Make("Translation");
		TranslationController translator = Add<TranslationController>(translation);
		translator.SoundHandler = sounds;
		translator.Fonts = Fonts;
		translator.blackout = menu.BlackOut;
		translator.TranslationBar = Make("TranslationBar", translation, false);
		translator.MTextLabel = Label("LanguageLabel", translator.TranslationBar, "Language");
		translator.MTextLabel.gameObject.AddComponent<TextTranslator>().key = "language";
		translator.LanguageContentTrans = Make("LanguageList", translator.TranslationBar).transform;
		// Six language toggles, made as children of LanguageList.
		for (int i = 0; i < 6; i++)
			Add<Toggle>(Make("Language" + i, translator.LanguageContentTrans.gameObject));

		MainMenuHelp help = Add<MainMenuHelp>(Make("Help"));
		help.trainSelectionHelp = Make("TrainSelectionHelp", help.gameObject);
		help.EnvirmentHelp = Make("EnvironmentHelp", help.gameObject);

		CoinMMController coins = Add<CoinMMController>(Make("Coins"));
		coins.CoinsText = Label("CoinsText", coins.gameObject, "Coins").gameObject;
		coins.LowCoinsText = Label("LowCoinsText", coins.gameObject, "Low coins").gameObject;

		GameObject settings = Make("Settings");
		SettingController soundSetting = Add<SettingController>(settings);
		soundSetting.SOn = Make("SoundOnImage", settings);
		soundSetting.SOff = Make("SoundOffImage", settings);
		soundSetting.AudioListenerGO = Make("AudioListener", settings);
		ControllerChange controls = Add<ControllerChange>(settings);
		controls.C0 = Picture("C0", settings);
		controls.C1 = Picture("C1", settings);
		controls.C2 = Picture("C2", settings);
		Label("SettingsText", settings, "Settings").gameObject.AddComponent<TextTranslator>().key = "settings";
	}

	static void LevelSelection()
	{
		SoundController sounds = Sounds();
		SelectionUI selection = Add<SelectionUI>(Make("SelectionUI"));
		selection.GameSounds = sounds;
		selection.CoinsText = Label("CoinsText", selection.gameObject);
		selection.Loading = Make("Loading", selection.gameObject, false);
		// Two levels, each with Button, Lock and Selected child objects, all active at first.
		selection.Levels = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject level = Make("Level" + i, selection.gameObject);
			Make("Level" + i + "Button", level);
			Make("Level" + i + "Lock", level);
			Make("Level" + i + "Selected", level);
			selection.Levels[i] = level;
		}
		CoinReset coinReset = Add<CoinReset>(Make("CoinReset"));
		coinReset.CoinsText = Label("CoinResetText", coinReset.gameObject);
	}

	/// <summary>
	/// Tagged PlayerCar, which the enter, stay and exit commands look for. While it is a prefab the
	/// bus is not active in the hierarchy, so those commands only find a copy made by Instantiate.
	/// </summary>
	static GameObject Bus(int i)
	{
		GameObject bus = Make("Bus" + i, null, true, "PlayerCar");
		Add<Rigidbody>(bus);
		Add<MeshRenderer>(bus).material = CarMaterials[i];
		// Two child colliders; the trigger commands report each enabled one to the target
		// separately.
		Add<BoxCollider>(Make("PlayerColider", bus, true, "PlayerColider"));
		Add<BoxCollider>(Make("Player", bus, true, "Player"));
		for (int s = 0; s < 4; s++)
			Make("Seat" + s, bus, true, "InBusSittingPosition").transform.localPosition = new Vector3(0, 1, s - 2);
		Add<Animator>(Make("Rider", bus, true, "Rider"));
		Add<Camera>(Make("GCCamera1", bus));
		Add<Camera>(Make("GCCamera2", bus));
		Make("GCPoliceLight1", bus);
		Make("GCPoliceLight2", bus);
		Add<Animator>(Make("Wiper", bus, true, "Vipers"));
		// Must come last: Prefab removes only the objects in the tree at that moment, so a child
		// added afterwards would stay in the scene list.
		Engine.Prefab(bus);
		return bus;
	}

	/// <summary>
	/// Rings are spaced 20 apart along z from z, and the last one is tagged FinalRing. Level 0 gets
	/// rings at z 20, 40, 60, 80 and 100, with Ring4 final; level 1 gets a single ring at z 200,
	/// which is final.
	/// </summary>
	static LevelInfo Level(GameController game, int number, int rings, float z, GameObject arrow, Text targetText, ParticleSystem fireWorks)
	{
		GameObject level = Make("Level" + number);
		LevelInfo info = Add<LevelInfo>(level);
		info.targetText = targetText;
		info.RingsArr = new GameObject[rings];
		for (int i = 0; i < rings; i++)
		{
			GameObject ring = At(Make("Ring" + i, level, true, i == rings - 1 ? "FinalRing" : "Ring"), 0, z + 20 * i);
			Make("Ring" + i + "Respawn", ring);
			Add<BoxCollider>(ring);
			RingCollisions collisions = Add<RingCollisions>(ring);
			collisions.levelDetails = info;
			collisions.ArrowController = arrow;
			collisions.controller = game;
			// Relies on ControllerScript already being on the game object, which GamePlay adds
			// before it calls Level.
			collisions.CarController = game.GetComponent<ControllerScript>();
			collisions.FireWorks = fireWorks;
			info.RingsArr[i] = ring;
		}
		// game.Levels must already hold a slot for this number, or this assignment throws.
		game.Levels[number] = level;
		return info;
	}

	static void GamePlay()
	{
		Ads();
		GameObject gameObject = Make("GameController");
		GameController game = Add<GameController>(gameObject);
		// ControllerScript shares the GameController's object; Level reads it from there.
		ControllerScript controller = Add<ControllerScript>(gameObject);
		SoundController sounds = Sounds();
		GameObject ui = Make("GameUI");
		game.GameSounds = sounds;
		game.blackOut = Make("BlackOut");
		game.policeOnLight = Make("PoliceOnButton", ui);
		game.policeOffLight = Make("PoliceOffButton", ui, false);
		game.ObjectiveText = Label("ObjectiveText", ui);
		game.ObjectiveDia = Make("ObjectiveDialogue", null, false);
		game.SeatBeltDialogue = Make("SeatBeltDialogue", null, false);
		Add<DialogEnd>(Make("SeatBeltClose", game.SeatBeltDialogue)).dialogController = game.SeatBeltDialogue;
		game.PauseController = Make("PausePanel", null, false);
		game.GameCompletedController = Make("CompletePanel", null, false);
		game.GameFailedController = Make("FailedPanel", null, false);
		game.TiltController = Make("TiltControls", ui, false);
		game.StreeingController = Make("WheelControls", ui, false);
		game.ArrowController = Make("ArrowControls", ui, false);
		game.CashText = Label("CashText", ui);
		game.DolarShowing = Make("DolarShowing", ui);
		game.Setting = Make("Setting", null, false);
		game.CoinsText = Label("CoinsText", ui);
		// Two slots, filled later by the two Level calls.
		game.Levels = new GameObject[2];
		controller.ResetButton = Make("ResetButton", ui);
		Add<Animation>(controller.ResetButton);
		controller.RingCamera = Make("RingCamera", null, false);
		Add<Camera>(controller.RingCamera);
		controller.waterDrops = Make("WaterDrops", ui);
		controller.LevelFailed = game.GameFailedController;
		// Spawn points at z 0 and z 100.
		controller.spawnPointSet = new[] { At(Make("SpawnPoint0"), 0, 0).transform, At(Make("SpawnPoint1"), 0, 100).transform };
		// Both buses are prefabs, kept out of the scene until they are copied in.
		controller.Cars = new[] { Bus(0), Bus(1) };

		ArrowController arrow = Add<ArrowController>(Make("GuideArrow"));
		arrow.gameController = game;
		GameTimer timer = Add<GameTimer>(Make("GameTimer", ui));
		timer.TimeController = Make("TimeOverPanel", null, false);
		timer.DisplayTimeText = Label("TimeText", timer.gameObject);
		// Two entries, as many as game.Levels holds.
		timer.LevelTime = new[] { 90, 120 };
		game.gameTimerController = timer;
		// Created inactive, so the two-second timer in its OnEnable starts only when it is
		// activated. AddComponent leaves the UnityEvent field null, so it is created here before
		// any stop adds a listener.
		LoadingParking parking = Add<LoadingParking>(Make("LoadingParking", null, false));
		parking.OnParkingEnd = new UnityEvent();
		Add<BoundryLimitHandler>(At(Make("Boundary"), 500, 0)).gController = game;
		WaterScript water = Add<WaterScript>(At(Make("Water"), 50, 50));
		water.controller = controller;
		water.resetButton = controller.ResetButton;
		Add<LoopRingCollision>(At(Make("LoopRing"), -50, 50)).controller = controller.RingCamera;
		// Shares the array instance, so the levels stored into it later by Level are visible here
		// too.
		Add<ObjectiveController>(Make("ObjectiveController")).Levels = game.Levels;
		Add<colourImplementation>(Make("colourImplementation")).galvanized = Galvanized;
		Add<MeshRenderer>(Make("Jeep")).material = Galvanized;
		GPTranslationController fonts = Add<GPTranslationController>(Make("GPTranslationController"));
		fonts.Fonts = Fonts;
		fonts.Texts = new[] { game.ObjectiveText, timer.DisplayTimeText };
		GameObject navMeshes = Make("MeshesDisabler");
		Add<MeshesDisabler>(navMeshes);
		for (int i = 0; i < 2; i++)
			Add<MeshRenderer>(Make("NavMesh" + i, navMeshes, true, "NavMesh")).material = NavMesh;
		foreach (MeshRenderer renderer in navMeshes.GetComponentsInChildren<MeshRenderer>())
			renderer.enabled = false;
		GameObject road = Make("ScrollUV");
		Add<ScrollUV>(road);
		Add<MeshRenderer>(road).material = Road;
		GameObject mirrorCamera = Make("MirrorCamera");
		Add<Camera>(mirrorCamera);
		Add<ReflectionCameraControl>(mirrorCamera);
		Add<MirrorReflection>(Make("Mirror"));
		Add<WatchVideoToResumeGP>(Make("WatchVideo", game.GameFailedController));
		Settings(game.Setting, sounds, game);
		coinController coins = Add<coinController>(Make("CoinCounter", game.GameCompletedController));
		coins.gameController = game;
		coins.CoinsText = Label("TotalCoinsText", coins.gameObject);
		coins.LevelCoinsText = Label("LevelCoinsText", coins.gameObject);

		// One target text and one fireworks system are shared by both levels.
		Text targetText = Label("TargetText", ui);
		ParticleSystem fireWorks = Add<ParticleSystem>(Make("FireWorks"));
		Level(game, 0, 5, 20, arrow.gameObject, targetText, fireWorks);
		// Level 1's object becomes the parent of the stops and passengers below, so they are
		// active only while that level is.
		GameObject level = Level(game, 1, 1, 200, arrow.gameObject, targetText, fireWorks).gameObject;
		GameObject mainCamera = Make("MainCamera");
		Add<Camera>(mainCamera);
		// One doors button, given to both stops.
		Button doors = Add<Button>(Make("DoorsButton", ui));

		// The level sits at the origin, so this world spot (0,0,140) is also the stop's local
		// position.
		PickStopController pick = Add<PickStopController>(At(Make("PickStop", level), 0, 140));
		Add<BoxCollider>(pick.gameObject);
		pick.loadingParking = parking;
		pick.MainCamera = mainCamera;
		pick.ParkCamera = Make("PickParkCamera", pick.gameObject);
		pick.doorBus = Make("PickDoors", pick.gameObject);
		pick.GameUI = ui;
		pick.VehiclePosition = At(Make("PickMarker", pick.gameObject), 3, 140);
		pick.busDoorsBtn = doors;

		DropStopController drop = Add<DropStopController>(At(Make("DropStop", level), 40, 180));
		Add<BoxCollider>(drop.gameObject);
		drop.gameController = gameObject;
		drop.loadingParking = parking;
		drop.MainCamera = mainCamera;
		drop.ParkCamera = Make("DropParkCamera", drop.gameObject);
		drop.doorBus = Make("DropDoors", drop.gameObject);
		drop.GameUI = ui;
		drop.VehiclePosition = At(Make("DropMarker", drop.gameObject), 43, 180);
		drop.busDoorsBtn = doors;
		// Three drop positions at x 46, 47 and 48, z 182, which is local (6 to 8, 0, 2) under
		// DropStop.
		for (int i = 0; i < 3; i++)
			At(Make("StationDropPosition" + i, drop.gameObject, true, "StationDropPosition"), 46 + i, 182);

		GameObject passengers = Make("Passengers", level);
		Add<PassengersController>(passengers);
		for (int i = 0; i < 3; i++)
		{
			// Passengers stand at x 6, 7 and 8, z 142, just past PickStop; PassengerMove's event
			// is created here for the same reason as OnParkingEnd.
			GameObject passenger = At(Make("Passenger" + i, passengers, true, "Passenger"), 6 + i, 142);
			Add<NavMeshAgent>(passenger);
			Add<Animator>(passenger);
			Add<PassengerMove>(passenger).OnReachedDestination = new UnityEvent();
		}
	}
}
