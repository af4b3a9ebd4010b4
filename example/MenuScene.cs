// Scene 0: the main menu, the level map, the upgrade shop and the boost shop.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Build;

static class MenuScene
{
	/// <summary>
	/// Builder steps share these fields. Button lambdas read them only when tapped, so a field that
	/// a later step fills, such as shop, boosts or upgradeItemsManager, is already set by then.
	/// </summary>
	static GameObject canvas;
	static MainMenu mainMenu;
	static LevelManager levelManager;
	static UpgradeItemsManager upgradeItemsManager;
	static GameObject aboutUs;
	static GameObject shop;
	static GameObject boosts;

	public static void Build ()
	{
		// Order matters here. Map needs mainMenu from Menu, and UpgradeShop and BoostShop need
		// levelManager from Map and shop from MenuDialogues. Audio and Economy sit at the root,
		// outside the canvas.
		Audio ();
		Economy ();
		canvas = Obj ("Canvas");
		Menu ();
		Map ();
		MenuDialogues ();
		UpgradeShop ();
		BoostShop ();
		Guide ();
	}

	/// <summary>
	/// The sound manager plays its clips by index, so every clip field and array gets blank placeholders.
	/// </summary>
	static void Audio ()
	{
		SoundManager sound = Add<SoundManager> ("SoundManager");
		// One object carries two sources: the first for sounds and the second for music.
		sound.soundAudioSource = sound.gameObject.AddComponent<AudioSource> ();
		sound.musicAudioSource = sound.gameObject.AddComponent<AudioSource> ();
		// Every public field of SoundManager is checked by type. A clip field loads the resource
		// of its own name, a clip array gets exactly two, NAME 0 and NAME 1, and fields of other
		// types are left alone.
		foreach (FieldInfo field in typeof (SoundManager).GetFields ()) {
			if (field.FieldType == typeof (AudioClip)) {
				field.SetValue (sound, Resources.Load<AudioClip> (field.Name));
			} else if (field.FieldType == typeof (AudioClip[])) {
				field.SetValue (sound, new AudioClip[] { Resources.Load<AudioClip> (field.Name + " 0"), Resources.Load<AudioClip> (field.Name + " 1") });
			}
		}
	}

	static void Economy ()
	{
		// Prices and the stove, juicer and fryer timers are set once here, on a root object
		// outside the canvas.
		ItemsEconomy economy = Add<ItemsEconomy> ("ItemsEconomy");
		economy.priceOfPattyBun = 5;
		economy.priceOfPatty = 5;
		economy.priceOfVegitable = 1;
		economy.priceOfPattyBunSauce = 2;
		economy.priceOfHotDog = 5;
		economy.priceOfSausage = 5;
		economy.priceOfHotDogSauce = 2;
		economy.priceOfColdDrink = 6;
		economy.priceOfFries = 6;
		economy.timerOfCookingPattyStove = 5;
		economy.timerOfBurningPattyStove = 20;
		economy.timerOfCookingSausagesStove = 5;
		economy.timerOfBurningSausagesStove = 20;
		economy.timerOfJuicer = 4;
		economy.timerOfFryer = 5;
	}

	/// <summary>
	/// A dialogue under its own panel (both inactive unless said), as the scripts open and close the parent.
	/// </summary>
	static GameObject Dialogue (string name, bool panelActive = false)
	{
		// Returns the inner object: Dialogue("Shop") gives Canvas/ShopPanel/ShopDialogue, both at
		// the canvas centre. Callers hang their content on the dialogue, not on the panel.
		return Obj (name + "Dialogue", Obj (name + "Panel", canvas, 0, 0, panelActive), 0, 0, false);
	}

	static void Cross (string name, GameObject dialogue)
	{
		// The close button sits at 200, 200 from its dialogue and hands that dialogue to the menu
		// script.
		Btn (name + "Cross", dialogue, () => mainMenu.clickOnCrossOfDialogues (dialogue), 200, 200);
	}

	static void Menu ()
	{
		GameObject menu = Obj ("MainMenu", canvas);
		mainMenu = menu.AddComponent<MainMenu> ();
		// Play gets two listeners, which run in the order added: the menu's handler, then the
		// loading screen with index 0. levelManager is set only later, by Map, and is read at tap
		// time.
		Btn ("Play", menu, () => mainMenu.clickOnPlayButton (), 0, -100).onClick.AddListener (() => levelManager.LoadingScreen (0));
		Btn ("FreeCoins", menu, () => mainMenu.clickOnGetFreeCoins (), 300, 400);
		Btn ("Shop", menu, () => mainMenu.clickOnAboutUsOrShop (shop), -300, 400);
		Btn ("Leaderboard", menu, () => mainMenu.clickOnLeaderBoardButton (), 150, -400);
		Btn ("Achievement", menu, () => mainMenu.clickOnAchievementButton (), 300, -400);
		Btn ("Settings", menu, () => mainMenu.clickOnSettingsButton (), -300, -400);
		// The settings fan and its position markers both start on the Settings button, at -300,
		// -400.
		GameObject fan = mainMenu.settingsButtons = Obj ("SettingsButtons", menu, -300, -400);
		GameObject places = Obj ("ButtonsPosition", menu, -300, -400);
		string[] names = { "Sound", "Music", "AboutUs", "Privacy", "MoreApps" };
		UnityAction[] actions = {
			() => mainMenu.clickOnToggleSound (),
			() => mainMenu.clickOnToggleMusic (),
			() => mainMenu.clickOnAboutUsOrShop (aboutUs),
			() => mainMenu.clickOnPrivacyPolicy (),
			() => mainMenu.clickOnMoreApp ()
		};
		mainMenu.buttonsPosition = new GameObject[names.Length];
		// Each fan button starts inactive at the fan's origin. Its marker of the same index sits
		// 120 units higher per step: Sound at 120, up to MoreApps at 600.
		for (int i = 0; i < names.Length; i++) {
			Btn (names [i], fan, actions [i], 0, 0, false);
			mainMenu.buttonsPosition [i] = Obj (names [i] + "Position", places, 0, 120 * (i + 1));
		}
		// Children 0 and 1 of the fan are Sound and Music only because the loop adds them first.
		// Reordering names would put the wrong images in these fields.
		mainMenu.sound = fan.transform.GetChild (0).GetComponent<Image> ();
		mainMenu.music = fan.transform.GetChild (1).GetComponent<Image> ();
		// Each call loads NAME 0 and NAME 1 for the matching toggle.
		mainMenu.soundImages = Arts ("Sound", 2);
		mainMenu.musicImages = Arts ("Music", 2);
	}

	static void MenuDialogues ()
	{
		aboutUs = Dialogue ("AboutUs");
		string[] links = { "Facebook", "Twitter", "Website" };
		for (int i = 0; i < links.Length; i++) {
			// link is a new variable on each pass, so each lambda keeps its own string. Capturing
			// links[i] would read the shared counter, which is 3 once the loop ends. The buttons
			// land at -150, 0 and 150.
			string link = "https://www.example.com/" + links [i].ToLower ();
			Btn (links [i], aboutUs, () => mainMenu.clickOnLinkButtons (link), 150 * i - 150, -100);
		}
		Cross ("AboutUs", aboutUs);
		// The one shop dialogue is kept in the static field for the lambdas and also given to the
		// menu script.
		shop = mainMenu.shopDialogue = Dialogue ("Shop");
		Cross ("Shop", shop);
		// The Privacy panel starts active while its dialogue stays inactive. Its close button
		// turns off only the dialogue, directly, without the menu's cross handler.
		mainMenu.dialogueConst = Dialogue ("Privacy", true);
		Txt ("PrivacyText", mainMenu.dialogueConst, "We keep your progress on this device only.");
		Btn ("PrivacyCross", mainMenu.dialogueConst, () => mainMenu.dialogueConst.SetActive (false), 200, 200);
		GameObject exit = mainMenu.exitDialogue = Dialogue ("Exit");
		Txt ("ExitText", exit, "Do you want to quit?");
		Btn ("PlayOn", exit, () => mainMenu.clickOnPlayOn (), -100, -100);
		Btn ("Quit", exit, () => mainMenu.clickOnQuitButton (), 100, -100);
		Cross ("Exit", exit);
	}

	/// <summary>
	/// The level map with its coins and keys bars, the target screen and the dialogues it opens.
	/// </summary>
	static void Map ()
	{
		// The map starts inactive, and Engine.Awaken skips objects that are inactive in the
		// hierarchy. So LevelManager and everything under the map are not awoken at scene load.
		GameObject map = mainMenu.levelSelection = Obj ("LevelSelection", canvas, 0, 0, false);
		levelManager = map.AddComponent<LevelManager> ();
		levelManager.coinsForShowOnBar = Img ("CoinsBar", map, 300, 500);
		levelManager.coinsForShowOnBar.gameObject.AddComponent<Animation> ();
		levelManager.textForCoins = Txt ("Coins", levelManager.coinsForShowOnBar.gameObject);
		Image keysBar = Img ("KeysBar", map, 0, 500);
		// The keys bar is kept only as a local. Its text becomes newEateryText, and Levels takes
		// its transform as the point keys move to.
		levelManager.newEateryText = Txt ("Keys", keysBar.gameObject);
		levelManager.scrollValueBar = Add<Scrollbar> ("ScrollBar", map, 400, 0);
		// Loads three sprites, Target 0 to Target 2.
		levelManager.targetedIcons = Arts ("Target", 3);
		Btn ("Home", map, () => mainMenu.clickOnHomeButton (), -300, 500);
		Btn ("Boosts", map, () => mainMenu.clickOnAboutUsOrShop (boosts), -300, -500);
		// Back switches between the map and the menu directly, not through a MainMenu method.
		Btn ("Back", map, () => { map.SetActive (false); mainMenu.gameObject.SetActive (true); }, 300, -500);
		Levels (map, keysBar.transform);

		GameObject target = levelManager.targetScreen = Dialogue ("Target");
		levelManager.textForLevelNumber = Txt ("LevelNumber", target);
		levelManager.targetImage = Img ("TargetIcon", target, -100, 50);
		levelManager.targetText = Txt ("TargetText", levelManager.targetImage.gameObject);
		levelManager.timer = Img ("Timer", target, 100, 50);
		levelManager.notificationText = Txt ("Notification", target);
		Btn ("PlayLevel", target, () => levelManager.clickOnPlayButtonOfTargetScreen (), 100, -150);
		// upgradeItemsManager is created later, by UpgradeShop. The lambda reads it when tapped
		// and passes its object on.
		GameObject upgrade = levelManager.upgradeButton = Btn ("Upgrade", target, () => levelManager.clickOnUpgradeButton (upgradeItemsManager.gameObject), -100, -150).gameObject;
		upgrade.AddComponent<Animation> ();
		// A hidden child of the Upgrade button, for the scripts to show.
		Img ("UpgradeHint", upgrade, 0, 60, false);
		Btn ("TargetCross", target, () => levelManager.clickOnCrossButtonOfDialogue (levelManager.targetScreen), 200, 200);

		GameObject noJob = levelManager.noJobAvaiableDialogue = Dialogue ("NoJob");
		Txt ("NoJobText", noJob, "No job here now: all three shifts of this eatery are done.");
		Btn ("Ok", noJob, () => levelManager.clickOnOkbuttonOfFindJob (), 0, -100);
		GameObject information = levelManager.informationDialogue = Dialogue ("Information");
		levelManager.informationDialogueText = Txt ("InformationText", information);
		Btn ("InformationCross", information, () => levelManager.clickOnCrossButtonOfDialogue (levelManager.informationDialogue), 200, 200);
	}

	/// <summary>
	/// 40 level stones; Level enables the button of an opened level and adds its own listener.
	/// </summary>
	static void Levels (GameObject map, Transform keysBar)
	{
		GameObject levels = Obj ("Levels", map);
		levelManager.level = new Level[40];
		for (int n = 1; n <= 40; n++) {
			// Stones zigzag: odd levels at x -100 and even levels at 100. They rise 150 per level,
			// so level 1 is at -150, level 2 at 0 and level 40 at 5700.
			Image stone = Img ("Level " + n, levels, n % 2 == 0 ? 100 : -100, 150 * n - 300);
			// Img loaded a sprite named after the object; the locked stone replaces it here.
			stone.sprite = Art ("LockedLevelStone");
			// The Button has no listener and starts disabled.
			stone.gameObject.AddComponent<Button> ().enabled = false;
			Level level = levelManager.level [n - 1] = stone.gameObject.AddComponent<Level> ();
			level.levelManager = levelManager;
			level.levelNumber = n;
			// Integer division: levels 1 and 2 need 0 keys, level 5 needs 12/4 = 3, and level 40
			// needs 117/4 = 29.
			level.requiredKeys = (n - 1) * 3 / 4;
			// Float division, so level 1 gets 0.025 and level 40 gets 1. With n / 40, every level
			// below 40 would get 0.
			level.valueOfScroll = n / 40f;
			level.completeLevelStone = Art ("CompleteLevelStone");
			level.unlockLevelStone = Art ("UnlockLevelStone");
			Text text = Txt ("Text", stone.gameObject, n.ToString ());
			text.gameObject.AddComponent<Outline> ();
			level.text = text.gameObject;
			level.starParent = Obj ("Stars", stone.gameObject, 0, -50);
			for (int s = 1; s <= 3; s++) {
				// Stars sit at x -30, 0 and 30, 50 below the stone. The Image is disabled rather
				// than the object, so the star is hidden but stays in the hierarchy.
				Img ("Star " + s, level.starParent, 30 * s - 60).enabled = false;
			}
			level.keyObject = Img ("Key", stone.gameObject).gameObject;
			level.keyObject.AddComponent<Animation> ();
			// The key gets two points: the keys bar first, then this stone.
			level.keyMovePosition = new Transform[] { keysBar, stone.transform };
		}
	}

	/// <summary>
	/// The upgrade shop: one item for each key the kitchen reads, and the dialogue that buys it.
	/// </summary>
	static void UpgradeShop ()
	{
		// The manager sits under an inactive panel, so it and its items wait to be awoken and
		// started until the panel is shown.
		upgradeItemsManager = Add<UpgradeItemsManager> ("UpgradeShop", Obj ("UpgradePanel", canvas, 0, 0, false));
		levelManager.upgradeItemManager = upgradeItemsManager;
		upgradeItemsManager.levelManager = levelManager;
		upgradeItemsManager.shop = shop;
		GameObject items = Obj ("UpgradeItems", upgradeItemsManager.gameObject);
		// These arrays and the rows of numbers are matched by index, so they must keep the same
		// length and order. names.Length drives the loop.
		string[] names = { "Stove 3", "HotDogStove 2", "Plate 3", "HotDogPlate 2", "Juicer", "Fryer", "Patty 1", "Patty 2", "Burger", "HotDog", "DrinkPrice", "FriesPrice" };
		string[] keys = {
			GameConstants.unlockStoves + "1", GameConstants.unlockStoves + "2",
			GameConstants.unlockPlates + "1", GameConstants.unlockPlates + "2",
			GameConstants.unlockJuiceGlasses + "1", GameConstants.unlockFriesPackets + "1",
			GameConstants.meatPattyUpgraded + "1", GameConstants.meatPattyUpgraded + "2",
			GameConstants.upgradePattyBurger + "1", GameConstants.upgradeHotDogBurger + "2",
			GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses, GameConstants.unlockFriesPackets + GameConstants.coinsUpgraded
		};
		int[] prices = { 30, 40, 50, 60, 70, 80, 90, 110, 130, 150, 175, 200 };
		// quantity from, to; advantage from, to (cooking seconds or coins); 0, 0 = none
		int[,] numbers = {
			{ 2, 3, 5, 3 }, { 1, 2, 0, 0 }, { 2, 3, 0, 0 }, { 1, 2, 0, 0 }, { 2, 3, 0, 0 }, { 2, 3, 0, 0 },
			{ 0, 0, 5, 6 }, { 0, 0, 6, 9 }, { 0, 0, 5, 6 }, { 0, 0, 5, 6 }, { 0, 0, 6, 8 }, { 0, 0, 6, 8 }
		};
		upgradeItemsManager.upgradeItems = new UpgradeItems[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// Four columns at x -225, -75, 75 and 225, and rows at y 200, 50 and -100. For
			// example, index 5 lands at -75, 50.
			GameObject obj = Img (names [i], items, i % 4 * 150 - 225, 200 - i / 4 * 150).gameObject;
			// obj is declared inside the loop, so each listener passes its own item.
			obj.AddComponent<Button> ().onClick.AddListener (() => upgradeItemsManager.clickOnItemForUpgrade (obj));
			UpgradeItems item = upgradeItemsManager.upgradeItems [i] = obj.AddComponent<UpgradeItems> ();
			item.upgradeItemsManager = upgradeItemsManager;
			item.keyOfUpgrade = keys [i];
			item.priceOfUpgrade = prices [i];
			// Sprites load only when a from value is positive. Stove 3 (2, 3, 5, 3) gets both
			// pairs, HotDogStove 2 only quantity sprites and Patty 1 only advantage sprites; the
			// rest get empty arrays.
			item.quantityImage = numbers [i, 0] > 0 ? Arts (names [i] + " quantity", 2) : new Sprite[0];
			item.advantageImage = numbers [i, 2] > 0 ? Arts (names [i] + " advantage", 2) : new Sprite[0];
			item.quantityFrom = numbers [i, 0];
			item.quantityTo = numbers [i, 1];
			item.advantageFrom = numbers [i, 2];
			item.advantageTo = numbers [i, 3];
			Txt ("Price", obj, prices [i].ToString ());
			Img ("Recommended", obj, 50, 50, false);
		}
		Btn ("Continue", upgradeItemsManager.gameObject, () => upgradeItemsManager.clickOnContineuButton (), 0, -400);

		GameObject dialogue = upgradeItemsManager.unlockItemDialogue = Dialogue ("UnlockItem");
		// The information, quantity and advantage parts start hidden, stacked at y 100, 0 and
		// -100.
		upgradeItemsManager.dialogueInformationPart = Obj ("InformationPart", dialogue, 0, 100, false);
		upgradeItemsManager.textOfInformation = Txt ("Need", upgradeItemsManager.dialogueInformationPart);
		upgradeItemsManager.coinImageForShop = Img ("ShopCoin", dialogue, 80, 100, false);
		upgradeItemsManager.quatityInformationPart = Obj ("QuantityPart", dialogue, 0, 0, false);
		upgradeItemsManager.advantageInformationPart = Obj ("AdvantagePart", dialogue, 0, -100, false);
		upgradeItemsManager.quantityImageOfDialogue = new Image[2];
		upgradeItemsManager.advatageImageOfDialogue = new Image[2];
		upgradeItemsManager.textQuantityOfDialogue = new Text[2];
		upgradeItemsManager.textAdvantageOfDialogue = new Text[2];
		string[] ends = { "From", "To" };
		// In both parts, index 0 is the From slot at x -75 and index 1 the To slot at 75. Each
		// slot holds its number as a child text.
		for (int i = 0; i < 2; i++) {
			Image quantity = upgradeItemsManager.quantityImageOfDialogue [i] = Img ("Quantity" + ends [i], upgradeItemsManager.quatityInformationPart, 150 * i - 75);
			upgradeItemsManager.textQuantityOfDialogue [i] = Txt ("Number", quantity.gameObject);
			Image advantage = upgradeItemsManager.advatageImageOfDialogue [i] = Img ("Advantage" + ends [i], upgradeItemsManager.advantageInformationPart, 150 * i - 75);
			upgradeItemsManager.textAdvantageOfDialogue [i] = Txt ("Number", advantage.gameObject);
		}
		Btn ("UpgradeOk", dialogue, () => upgradeItemsManager.clickOnOkButton (), 0, -200);
		Btn ("UpgradeCross", dialogue, () => upgradeItemsManager.clickOnCrossButtn (), 200, 200);
	}

	/// <summary>
	/// The boost shop opened from the map, with the customer boost and its buy and information dialogues.
	/// </summary>
	static void BoostShop ()
	{
		boosts = Dialogue ("Boosts");
		// The manager sits on the inactive boosts dialogue itself, so it is not awoken until that
		// dialogue is shown.
		BoostsManager manager = boosts.AddComponent<BoostsManager> ();
		manager.levelManager = levelManager;
		manager.shop = shop;
		GameObject obj = Img ("CustomerBoost", boosts, 0, 100).gameObject;
		CustomerBoost boost = obj.AddComponent<CustomerBoost> ();
		// boost is a local, so the listener calls this boost's own handler.
		obj.AddComponent<Button> ().onClick.AddListener (() => boost.clickOnBoost ());
		Img ("Bought", obj, 50, 50, false);
		Txt ("Price", obj, "50");
		boost.boostsManager = manager;
		boost.priceOfBoost = 50;
		boost.changeImage = Art ("CustomerBoostUnlocked");
		boost.textForStatemt = "Customers wait without losing patience";
		boost.unlockReqString = "Finish level 15 to unlock";
		// The manager is given only this one boost.
		manager.boosts = new Boosts[] { boost };
		Cross ("BoostShop", boosts);

		GameObject buy = manager.bootsDialogue = Dialogue ("BoostBuy");
		manager.dialogueInformationPart = Obj ("InformationPart", buy, 0, 100, false);
		manager.textForStatment = Txt ("Statement", manager.dialogueInformationPart);
		manager.textOfInformation = Txt ("Need", manager.dialogueInformationPart);
		manager.coinImageForShop = Img ("ShopCoin", buy, 80, 0, false);
		manager.priceText = Txt ("Price", buy, "", false);
		Btn ("BoostOk", buy, () => manager.clickOnOkButton (), 0, -200);
		Btn ("BoostCross", buy, () => manager.clickOnCrossButtn (), 200, 200);
		manager.dialogueInformation = Dialogue ("BoostInfo");
		manager.informationOfunlockItem = Txt ("Unlock", manager.dialogueInformation);
		Cross ("BoostInfo", manager.dialogueInformation);
	}

	static void Guide ()
	{
		// The tutorial object is active under the canvas, so Tutorial's Awake runs at load and
		// sets Tutorial.instance. The hand and the character start hidden.
		Tutorial tutorial = Add<Tutorial> ("Tutorial", canvas);
		tutorial.hand = Img ("Hand", tutorial.gameObject, 0, 0, false).gameObject;
		tutorial.hand.AddComponent<Animation> ();
		tutorial.dialogueOfCharacter = Img ("Character", tutorial.gameObject, -300, -400, false).gameObject;
		tutorial.textOfDialogue = Txt ("Speech", tutorial.dialogueOfCharacter);
	}
}
