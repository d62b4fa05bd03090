/*
 * Builds each scene by hand: it creates GameObjects, adds components, fills their public fields
 * and adds listeners to buttons. Register gives Host one builder per scene index. Each builder
 * then calls the small helpers (Add, Obj, Label, Btn, LabelledSlider) to make named children.
 * Object names matter elsewhere, because Commands finds buttons, fields and sliders by name and
 * Show prints them by name. Template objects are placed under an inactive root, so Find and Show
 * skip them until a script copies them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the three scenes in code, as the engine would load them: the objects, their fields and
/// the buttons' wiring. Prefabs sit under an inactive parent; the art is blank.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The index is the one Host.Load takes; Program loads 0 first, so the menu is the starting
		// scene.
		Host.RegisterScene(0, Menu);
		Host.RegisterScene(1, Match);
		Host.RegisterScene(2, Credits);
	}

	private static void Menu()
	{
		// Ten units back along z with no rotation, so the camera looks down +z at the origin.
		GameObject camera = MainCamera(new Vector3(0, 0, -10), Quaternion.identity);
		CameraEffect effect = camera.AddComponent<CameraEffect>();
		effect.speed = 1;
		effect.intensity = 10;
		camera.AddComponent<TwirlEffect>();
		camera.AddComponent<VortexEffect>();
		// The quad starts as opaque black, so Show lists it as drawn until its alpha reaches 0.
		GameObject fadeToBlack = FadeQuad("FadeToBlack");
		Logo logo = Add<Logo>("Logo");
		logo.moveSpeed = 1;
		// The renderer is what puts Logo in Show's drawn list.
		logo.gameObject.AddComponent<MeshRenderer>();

		MenuCanvas menuCanvas = Add<MenuCanvas>("MenuCanvas");
		menuCanvas.speed = 2;
		// The alpha and interactable flags of these three groups decide which menu texts Show
		// prints and which buttons Commands can press.
		menuCanvas.Title = Add<CanvasGroup>("Title", menuCanvas.gameObject);
		Label("TitleText", menuCanvas.Title.gameObject, "Hot Seat Under the Sea");
		menuCanvas.MainMenu = Add<CanvasGroup>("MainMenu", menuCanvas.gameObject);
		menuCanvas.HotseatMenu = Add<CanvasGroup>("HotseatMenu", menuCanvas.gameObject);

		// The MainMenu component lives on the object named Music, together with its AudioSource.
		MainMenu mainMenu = Add<MainMenu>("Music");
		mainMenu.gameObject.AddComponent<AudioSource>();
		mainMenu.logo = logo.gameObject;
		mainMenu.menuCanvas = menuCanvas;
		mainMenu.fadeToBlack = fadeToBlack;
		mainMenu.fadeSpeed = 1;

		ButtonClick click = Add<ButtonClick>("Sounds");
		click.buttonClick = click.gameObject.AddComponent<AudioSource>();
		click.buttonClick2 = click.gameObject.AddComponent<AudioSource>();
		// Listeners run in the order given, so the click sound plays before the menu action. The
		// first argument is the name the button command takes.
		Btn("HotSeat", menuCanvas.MainMenu.gameObject, click.PlayClickSound, mainMenu.LoadHotseatMenu);
		Btn("Credits", menuCanvas.MainMenu.gameObject, click.PlayClickSound, mainMenu.LoadCredits);
		Btn("Exit", menuCanvas.MainMenu.gameObject, click.PlayClickSound, mainMenu.ExitGame);

		// The HotSeatMenu component sits on the HotseatMenu group object itself, so that group's
		// alpha also hides its fields and sliders.
		GameObject hotseat = menuCanvas.HotseatMenu.gameObject;
		HotSeatMenu hotSeatMenu = hotseat.AddComponent<HotSeatMenu>();
		hotSeatMenu.mainMenu = mainMenu;
		// These names are the ones the type command takes.
		hotSeatMenu.player1Name = Add<InputField>("Player1", hotseat);
		hotSeatMenu.player2Name = Add<InputField>("Player2", hotseat);
		// Each slider gets a sibling Text named after it with "Label" added, such as
		// CoinsToWinLabel. That Text is handed back through out into the menu's matching text
		// field.
		hotSeatMenu.nrOfCoins = LabelledSlider("CoinsToWin", hotseat, 20, out hotSeatMenu.nrOfCoinsText);
		hotSeatMenu.startCoins = LabelledSlider("StartCoins", hotseat, 5, out hotSeatMenu.startCoinsText);
		hotSeatMenu.startCrawfish = LabelledSlider("StartCrawfish", hotseat, 3, out hotSeatMenu.startCrawfishText);
		hotSeatMenu.spawnCoins = LabelledSlider("SpawnCoins", hotseat, 3, out hotSeatMenu.spawnCoinsText);
		Btn("Start", hotseat, click.PlayClickSound, hotSeatMenu.StartGame);
		// Back uses the second click sound, unlike the other menu buttons.
		Btn("Back", hotseat, click.PlayClick2Sound, mainMenu.LoadMainMenu);

		// The bubble is a template; the spawner holds the inactive object, not a live bubble.
		GameObject prefabs = Prefabs();
		Bubble bubble = Add<Bubble>("Bubble", prefabs);
		bubble.gameObject.AddComponent<MeshRenderer>();
		bubble.sizeMin = 0.1f;
		bubble.sizeMax = 0.3f;
		bubble.speed = 0.03f;
		bubble.wobbleSpeed = 2;
		bubble.wobbleAmount = 0.01f;
		BubbleSpawner spawner = Add<BubbleSpawner>("Bubbles");
		spawner.spawnRate = 0.5f;
		spawner.bubble = bubble.gameObject;
		FishFlow fish = Add<FishFlow>("Fish");
		fish.gameObject.AddComponent<MeshRenderer>();
		fish.flowSpeed = new Vector3(1, 1, 1);
		fish.flowSize = new Vector3(5, 10, 5);
	}

	private static void Match()
	{
		GameObject prefabs = Prefabs();
		// The Player template is registered under the name "Player" while it stays inactive under
		// Prefabs.
		Resources.Register("Player", Add<Player>("Player", prefabs).gameObject);
		// Coins, attack, move cost, health.
		Unit[] units = {
			UnitPrefab<UnitMobile_Dottie>("Dottie", prefabs, 1, 1, 1, 2, "Hops along the diagonals."),
			UnitPrefab<UnitMobile_Greenberg>("Greenberg", prefabs, 2, 2, 1, 3, "Darts one or two cells straight."),
			UnitPrefab<UnitMobile_Mammoth>("Mammoth", prefabs, 3, 3, 2, 5, "Slow and strong."),
			UnitPrefab<UnitMobile_Mimosa>("Mimosa", prefabs, 1, 1, 1, 2, "Steps to the four sides."),
			UnitPrefab<UnitMobile_OlBlue>("OlBlue", prefabs, 3, 2, 2, 4, "Jumps like a knight."),
			UnitPrefab<UnitMobile_SirSquirt>("SirSquirt", prefabs, 2, 2, 1, 3, "Sweeps the diagonals."),
			UnitPrefab<UnitMobile_Tang>("Tang", prefabs, 2, 1, 1, 3, "Steps to the four sides."),
			UnitPrefab<UnitMobile_Thlump>("Thlump", prefabs, 4, 3, 2, 4, "Moves to any neighbour."),
			UnitPrefab<UnitFixed_Chest>("Chest", prefabs, 3, 0, 0, 3, "Pays a coin each turn."),
			UnitPrefab<UnitFixed_CrawfishCage>("CrawfishCage", prefabs, 2, 0, 0, 3, "Holds one more crawfish.")
		};
		// Both coins share one template shape and differ only by name and tag.
		GameObject coin = Coin("Coin", "Coin1", prefabs);
		GameObject greenCoin = Coin("GreenCoin", "Coin5", prefabs);
		AvailableTile tile = Add<AvailableTile>("AvailableTile", prefabs);
		tile.gameObject.AddComponent<MeshRenderer>();
		// The tile starts at zero scale and is given a grow speed.
		tile.transform.localScale = Vector3.zero;
		tile.growSpeed = 4;

		// The second view mirrors the first across z = 5, the middle of the 10 by 10 board: -3 and
		// 13 are both 8 away from it, and a yaw of 180 faces back.
		GameObject camera = MainCamera(new Vector3(5, 7, -3), Quaternion.Euler(50, 0, 0));
		GameCameraControl cameraControl = camera.AddComponent<GameCameraControl>();
		cameraControl.mainCamera = camera.camera;
		cameraControl.position1 = camera.transform.position;
		cameraControl.rotation1 = camera.transform.rotation;
		cameraControl.position2 = new Vector3(5, 7, 13);
		cameraControl.rotation2 = Quaternion.Euler(50, 180, 0);
		// The limits leave a margin around the board on both sides, from -5 to 15 on x and from -6
		// to 16 on z.
		cameraControl.xMin = -5;
		cameraControl.xMax = 15;
		cameraControl.yMin = 3;
		cameraControl.yMax = 12;
		cameraControl.zMin = -6;
		cameraControl.zMax = 16;
		cameraControl.turnMoveSpeed = 10;

		GameObject map = new GameObject("Map");
		map.AddComponent<MeshFilter>();
		map.AddComponent<MeshRenderer>();
		map.AddComponent<MeshCollider>();
		MapInformation mapInformation = map.AddComponent<MapInformation>();
		// With sizeZ 10, Placement gives player 1 the z rows 0 and 1 and player 2 the rows 8 and
		// 9.
		mapInformation.sizeX = 10;
		mapInformation.sizeZ = 10;
		map.AddComponent<MapGenerator>();
		gridShaderHandler grid = map.AddComponent<gridShaderHandler>();
		GameObject fadeToBlack = FadeQuad("FadeToBlack");

		// The HUD starts before Game, which reads its buttons' rules at once.
		GameObject hud = new GameObject("HUD");
		hud.AddComponent<CanvasGroup>();
		UIFeedback ui = hud.AddComponent<UIFeedback>();
		UIInput uiInput = hud.AddComponent<UIInput>();
		ui.availableFish = hud.AddComponent<AvailableFish>();
		ui.fadeSpeed = 2;
		ui.playerName = Label("PlayerName", hud);
		ui.turn = Label("Turn", hud);
		ui.timer = Label("Timer", hud);
		ui.crawfish = Label("Crawfish", hud);
		ui.coins = Label("Coins", hud);
		// Tooltip is a plain object holding the unit labels. It is switched off only after its
		// children exist, so Show skips them until it is active again.
		ui.tooltip = Obj("Tooltip", hud);
		ui.unitName = Label("UnitName", ui.tooltip);
		ui.description = Label("Description", ui.tooltip);
		ui.health = Label("Health", ui.tooltip);
		ui.attack = Label("Attack", ui.tooltip);
		ui.move = Label("Move", ui.tooltip);
		ui.buildCostCoin = Label("BuildCost", ui.tooltip);
		ui.pattern = Add<Image>("Pattern", ui.tooltip);
		// The bar is built by hand because Show reads its Image colour and its x scale.
		ui.healthBar = new GameObject("HealthBar");
		ui.healthBar.AddComponent<RectTransform>();
		ui.healthBar.AddComponent<Image>();
		ui.healthBar.transform.parent = ui.tooltip.transform;
		ui.tooltip.SetActive(false);
		ui.emptyMovementGrid = new Sprite();
		// The turn button gets no click sound, unlike the menu buttons.
		ui.turnButton = Btn("NextTurn", hud, uiInput.NextTurnButton);
		ui.unitButtons = new GameObject[units.Length];
		for (int i = 0; i < units.Length; i++)
		{
			// The copy is taken inside the loop so each lambda captures its own unit. Capturing i
			// would read units[units.Length] when clicked.
			Unit unit = units[i];
			ui.unitButtons[i] = Btn(unit.name, hud, () => uiInput.UnitButton(unit.gameObject)).gameObject;
			ui.unitButtons[i].AddComponent<UnitButtonLinker>().unit = unit;
		}
		// The banner and the win screen show while the HUD is faded out, so they sit beside it.
		ui.playerTurn = Add<CanvasGroup>("PlayerTurn").gameObject;
		// At alpha 0, Show hides the banner's labels until a script raises the alpha.
		ui.playerTurn.GetComponent<CanvasGroup>().alpha = 0;
		ui.playerTurnText = Label("PlayerTurnText", ui.playerTurn);
		ui.playerTurnTextShadow = Label("PlayerTurnShadow", ui.playerTurn);
		ui.winScreen = Add<CanvasGroup>("WinScreen");
		ui.winScreen.alpha = 0;
		Label("WinText", ui.winScreen.gameObject, "Victory! Click to return to the menu.");

		// Move, Placement and Selection look up Game, Mouse and Selection with GetComponent in
		// Start, so all of them must sit on this one object.
		GameObject gameObject = new GameObject("Game");
		gameObject.AddComponent<AudioSource>();
		gameObject.AddComponent<Mouse>().uiFeedback = ui;
		Selection selection = gameObject.AddComponent<Selection>();
		selection.availableTile = tile.gameObject;
		selection.mapInformation = mapInformation;
		selection.uiFeedback = ui;
		Move move = gameObject.AddComponent<Move>();
		move.mapInformation = mapInformation;
		move.availableFish = ui.availableFish;
		Placement placement = gameObject.AddComponent<Placement>();
		placement.mapInformation = mapInformation;
		placement.availableFish = ui.availableFish;
		placement.uiFeedback = ui;
		placement.grid = grid;
		CoinSpawner coinSpawner = gameObject.AddComponent<CoinSpawner>();
		coinSpawner.mapInformation = mapInformation;
		coinSpawner.coin = coin;
		coinSpawner.greenCoin = greenCoin;
		coinSpawner.greenCoinOneIn = 5;
		TurnTimer turnTimer = gameObject.AddComponent<TurnTimer>();
		turnTimer.turnTime = 60;
		turnTimer.uiFeedback = ui;
		Game game = gameObject.AddComponent<Game>();
		game.uiFeedback = ui;
		game.cameraControl = cameraControl;
		game.mapInformation = mapInformation;
		game.fadeToBlack = fadeToBlack;
		game.fadeSpeed = 1;
		// UIInput was added to the HUD before Game existed, so its link is filled in here.
		uiInput.game = game;

		Lookatplayer hint = Add<Lookatplayer>("Hint");
		hint.transform.position = new Vector3(5, 1, 3);
		hint.gameObject.AddComponent<MeshRenderer>();
		cameraLookAt flag = Add<cameraLookAt>("Flag");
		flag.transform.position = new Vector3(9, 1, 5);
		flag.gameObject.AddComponent<MeshRenderer>();
		flag.mainCam = camera.camera;
	}

	private static void Credits()
	{
		// Credits needs only the camera that Camera.main finds; the sprites below are blank.
		MainCamera(new Vector3(0, 0, -10), Quaternion.identity);
		Sprite[] sheet = new Sprite[26];
		for (int i = 0; i < sheet.Length; i++)
		{
			sheet[i] = new Sprite();
		}
		Resources.Register("jokerman_spritesheet", sheet);
		// Each scene makes its own inactive Prefabs root.
		letter letter = Add<letter>("Letter", Prefabs());
		letter.gameObject.AddComponent<SpriteRenderer>();
		// The letter starts at x = 8 and has a negative speed.
		letter.startPos = new Vector3(8, 0, 0);
		letter.speed = -3;
		letter.offset = 0.3f;
		letter.wobbleSpeed = 2;
		letter.wobbleSize = 0.3f;
		scroller scroller = Add<scroller>("Scroller");
		scroller.letter = letter.gameObject;
		scroller.spawnRate = 0.15f;
		scroller.delay = 1;
		Fade fade = Add<Fade>("Credits");
		// The volume starts at 0.
		fade.gameObject.AddComponent<AudioSource>().volume = 0;
		fade.fadeQuad = FadeQuad("FadeQuad");
		fade.fadeSpeed = 1;
	}

	/// <summary>
	/// The child is attached through transform.parent, so it inherits the parent's active state.
	/// </summary>
	private static GameObject Obj(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		return o;
	}

	/// <summary>
	/// Without a parent, the component goes on a new root object.
	/// </summary>
	private static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return (parent == null ? new GameObject(name) : Obj(name, parent)).AddComponent<T>();
	}

	/// <summary>
	/// Labels default to empty text, and Show skips empty texts, so a label appears only once a
	/// script fills it.
	/// </summary>
	private static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Listeners are added in argument order, and that order is the order they run in on a click.
	/// </summary>
	private static Button Btn(string name, GameObject parent, params System.Action[] calls)
	{
		Button button = Add<Button>(name, parent);
		foreach (System.Action call in calls)
		{
			button.onClick.AddListener(call);
		}
		return button;
	}

	private static Slider LabelledSlider(string name, GameObject parent, float value, out Text label)
	{
		Slider slider = Add<Slider>(name, parent);
		slider.value = value;
		label = Label(name + "Label", parent);
		return slider;
	}

	private static GameObject MainCamera(Vector3 position, Quaternion rotation)
	{
		GameObject camera = new GameObject("Main Camera");
		// The tag is what Camera.main looks for, and Commands needs that camera to aim clicks and
		// to report its position.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = position;
		camera.transform.rotation = rotation;
		return camera;
	}

	private static GameObject FadeQuad(string name)
	{
		GameObject quad = new GameObject(name);
		// The colour has alpha 1, so every fade quad starts fully black.
		quad.AddComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);
		return quad;
	}

	private static GameObject Prefabs()
	{
		GameObject prefabs = new GameObject("Prefabs");
		// Being inactive keeps templates out of Find, Show and the frame updates, while they can
		// still be copied.
		prefabs.SetActive(false);
		return prefabs;
	}

	private static Unit UnitPrefab<T>(string name, GameObject prefabs, int coins, int attack, int moveCost, int health, string description) where T : Unit, new()
	{
		T unit = Add<T>(name, prefabs);
		unit.gameObject.layer = 9;
		// A 0.8-wide box gives half extents of 0.4. Two units on neighbouring cells, 1 apart,
		// therefore have extents summing to 0.8 < 1 and do not overlap.
		unit.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.8f, 1, 0.8f);
		unit.gameObject.AddComponent<AudioSource>();
		// The Model child carries the renderer that Player.AddUnit colours, and Show leaves
		// objects named Model out of its drawn list.
		unit.model = Obj("Model", unit.gameObject);
		unit.model.AddComponent<MeshRenderer>();
		unit.UnitName = name;
		unit.description = description;
		unit.costCoins = coins;
		unit.attack = attack;
		unit.moveCost = moveCost;
		unit.health = health;
		// Units start at full health, with the cap equal to the starting value.
		unit.healthCap = health;
		if (unit is UnitMobile fish)
		{
			// Only mobile units get a crawfish cost, a move-pattern sprite and a Heal particle
			// child.
			fish.costCrawfish = 1;
			fish.patternSprite = new Sprite();
			fish.healParticle = Add<ParticleSystem>("Heal", unit.gameObject);
		}
		return unit;
	}

	private static GameObject Coin(string name, string tag, GameObject prefabs)
	{
		CoinAnimation coin = Add<CoinAnimation>(name, prefabs);
		coin.gameObject.tag = tag;
		// The trigger box lets a fish that moves onto the cell take the coin.
		coin.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		coin.gameObject.AddComponent<AudioSource>();
		coin.model = Obj("Model", coin.gameObject);
		coin.model.AddComponent<MeshRenderer>();
		coin.model.AddComponent<ParticleSystem>();
		// The model starts switched off, so neither its renderer nor its particles are active
		// until a script turns it on.
		coin.model.SetActive(false);
		coin.startHeight = 3;
		coin.dropSpeed = 1;
		coin.destroySpeed = 1;
		return coin.gameObject;
	}
}
