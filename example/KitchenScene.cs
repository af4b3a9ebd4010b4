// Scene 1, the kitchen: the game manager, every manager with its items, the customers, the dialogues and the tutorial.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static class KitchenScene
{
	/// <summary>
	/// kitchen is the root every Build step parents its objects under, and gameManager is the hub
	/// each step links its manager to in both directions; both are set at the top of Build, so
	/// every helper below must run after that.
	/// </summary>
	static GameObject kitchen;
	static GameManager gameManager;

	/// <summary>
	/// The call order matters: the HUD is built before the customers because each customer needs
	/// the target bar transform, and the dialogues come after it because they need the UiMAnager
	/// that BuildHud returns.
	/// </summary>
	public static void Build ()
	{
		kitchen = Obj ("Kitchen");
		gameManager = Add<GameManager> ("GameManager", kitchen);
		// Starts the order id list empty rather than null.
		gameManager.idsOfOrders = new List<string> ();
		// Callers index this list by position, e.g. SausagesStove reads tutorialStrings [7], the
		// sausage-cooked step, so inserting or removing a line shifts every later step.
		gameManager.tutorialStrings = new List<string> {
			"Tap the burger bun to put it on a plate.",
			"Tap the raw patty to put it on the stove.",
			"The patty is cooked, tap it.",
			"Tap the salad leaf.",
			"Tap the plate to serve the burger.",
			"Tap the hot-dog bun to put it on a plate.",
			"Tap the sausage to put it on the stove.",
			"The sausage is cooked, tap it.",
			"Tap the hot-dog plate to serve it.",
			"Tap the drink machine.",
			"Tap the glass to serve the drink.",
			"Tap the fryer.",
			"Tap the fries to serve them."
		};
		UiMAnager uiManager = BuildHud ();
		BuildCustomers (uiManager.targetedScript.targetBar.transform);
		BuildStoves ();
		BuildMeat ();
		BuildBuns ();
		BuildPlates ();
		BuildVegitables ();
		BuildSauces ();
		BuildFryer ();
		BuildJuicer ();
		BuildDialogues (uiManager);
		BuildGameComplete ();
		BuildTutorial ();
	}

	static UiMAnager BuildHud ()
	{
		UiMAnager uiManager = Add<UiMAnager> ("UiManager", kitchen);
		uiManager.gameManager = gameManager;
		gameManager.uiManager = uiManager;
		// The false that many calls pass last creates the object hidden; the Dialogue summary and
		// the stove code, which later calls SetActive (true) on such objects, bear this out.
		GameObject hud = Obj ("Hud", kitchen, 0, 480);
		TargetedScript target = Add<TargetedScript> ("Target", hud, -300);
		target.targetIcon = Img ("TargetIcon", target.gameObject, -80);
		// The same three Target sprites are also loaded for each customer's imagesOfTarget and for
		// gameComplete.targetImageSprite, so all three sets must keep the same order.
		target.targetIcons = Arts ("Target", 3);
		target.targetText = Txt ("TargetText", target.gameObject);
		target.targetBar = Img ("TargetBar", target.gameObject, 80);
		// The target bar starts empty; each customer's last move target (built in BuildCustomers)
		// is this bar's transform.
		target.targetBar.fillAmount = 0;
		uiManager.targetedScript = target;
		TimerOrCustomer timerOrCustomer = Add<TimerOrCustomer> ("TimerOrCustomer", hud, 300);
		timerOrCustomer.uiManager = uiManager;
		timerOrCustomer.icon = Img ("TimerIcon", timerOrCustomer.gameObject, -60);
		timerOrCustomer.icons = Arts ("TimerOrCustomer", 2);
		timerOrCustomer.text = Txt ("TimerText", timerOrCustomer.gameObject);
		uiManager.timerOrCustomer = timerOrCustomer;
		// The buttons' lambdas capture uiManager and gameManager and call into them only when
		// tapped.
		Btn ("Pause", hud, () => uiManager.clickOnPauseButton (), 800);
		GameObject ads = Btn ("Ads", hud, () => gameManager.clickOnAdsButton (), 800, -150).gameObject;
		// The ads button gets an Animation component, and GameManager keeps a handle to that
		// component rather than to the button.
		gameManager.adButton = ads.AddComponent<Animation> ();
		return uiManager;
	}

	static void BuildCustomers (Transform targetBar)
	{
		CustomerManager manager = Add<CustomerManager> ("Customers", kitchen, 0, 250);
		manager.gameManager = gameManager;
		gameManager.customerManager = manager;
		Transform street = Obj ("Street", manager.gameObject, -900).transform;
		Transform door = Obj ("Door", manager.gameObject, 900).transform;
		// There are four places, 300 apart, at x -450, -150, 150 and 450; a customer takes 2
		// seconds to reach one and 2 seconds to leave it.
		manager.customerStayPosition = new CustomerStayPosition[4];
		for (int i = 0; i < 4; i++) {
			CustomerStayPosition place = Add<CustomerStayPosition> ("Place " + (i + 1), manager.gameObject, -450 + 300 * i);
			place.customerManager = manager;
			place.timeToReachPosition = 2;
			place.timeToOutPosition = 2;
			manager.customerStayPosition [i] = place;
		}
		// Five customers serve four places, so one more customer exists than there are places;
		// each one starts hidden at x -900, where the street is.
		manager.customer = new Customer[5];
		for (int i = 0; i < 5; i++) {
			Customer customer = Add<Customer> ("Customer " + (i + 1), manager.gameObject, -900, 0, false);
			GameObject obj = customer.gameObject;
			customer.customerManager = manager;
			customer.orderID = new List<string> ();
			// Customers 1, 3 and 5 (i = 0, 2, 4) get isMan true, and 2 and 4 get false.
			customer.isMan = i % 2 == 0;
			customer.body = Obj ("Body", obj);
			customer.body.AddComponent<Animator> ();
			Img ("Clothes " + (i + 1), customer.body);
			Img ("Face " + (i + 1), customer.body, 0, 60);
			customer.bodySprites = Arts ("Face " + (i + 1), 3);
			// The order box starts hidden and holds three hidden order slots at x -60, 0 and 60.
			customer.orderBox = Img ("OrderBox", obj, 0, 160, false).gameObject;
			customer.orders = new GameObject[3];
			for (int j = 0; j < 3; j++) {
				customer.orders [j] = Img ("Order " + (j + 1), customer.orderBox, -60 + 60 * j, 0, false).gameObject;
			}
			customer.coinsParticles = Obj ("CoinsParticles", obj, 0, 100, false);
			// patienceBar is the inner image; it sits inside a hidden Patience image that is 230
			// above the customer.
			customer.patienceBar = Img ("PatienceBar", Img ("Patience", obj, 0, 230, false).gameObject);
			customer.targetedImage = Img ("Targeted", obj, 0, 80);
			customer.targetedImage.enabled = false;
			customer.imagesOfTarget = Arts ("Target", 3);
			customer.coinsText = Txt ("CoinsText", obj);
			customer.coinsText.enabled = false;
			// Index 0 is the door and index 1 the street; both transforms are shared by all five
			// customers.
			customer.positionsOfCustomer = new Transform[] { door, street };
			// The target image moves along three points: from the customer, to 300 above it, then
			// to the HUD target bar.
			customer.positionsOfMoveTargetImages = new Transform[] { Obj ("TargetStart", obj, 0, 80).transform, Obj ("TargetUp", obj, 0, 300).transform, targetBar };
			customer.textPositions = new Transform[] { Obj ("TextUp", obj, 0, 250).transform, Obj ("TextStart", obj).transform };
			manager.customer [i] = customer;
		}
	}

	static void BuildStoves ()
	{
		StoveManager manager = Add<StoveManager> ("Stoves", kitchen);
		manager.gameManager = gameManager;
		gameManager.stoveManager = manager;
		manager.pattyStoves = new PattyStove[3];
		for (int i = 0; i < 3; i++) {
			// Three patty stoves sit at x -700, -550 and -400; the first two get unlockedNumber 0
			// and start open, and the third gets 1.
			manager.pattyStoves [i] = AddStove<PattyStove> ("PattyStove " + (i + 1), manager, -700 + 150 * i, i < 2 ? 0 : 1);
		}
		manager.sausagesStoves = new SausagesStove[2];
		for (int i = 0; i < 2; i++) {
			// Two hot-dog stoves sit at x 300 and 450; the second gets unlockedNumber 2, so
			// SausagesStove.upgradeItems reads the key unlockStoves2 for it.
			manager.sausagesStoves [i] = AddStove<SausagesStove> ("HotDogStove " + (i + 1), manager, 300 + 150 * i, i < 1 ? 0 : 2);
		}
	}

	/// <summary>
	/// The stove component goes on the lock image itself. The lock sprite is shown, and isLocked is
	/// true, exactly when unlockedNumber &gt; 0, and SausagesStove.upgradeItems hides that Image
	/// once the stove is unlocked.
	/// </summary>
	static T AddStove<T> (string name, StoveManager manager, float x, int unlockedNumber) where T : Stove, new ()
	{
		Image lockImage = Img (name, manager.gameObject, x);
		lockImage.sprite = Art ("StoveLock");
		lockImage.enabled = unlockedNumber > 0;
		T stove = lockImage.gameObject.AddComponent<T> ();
		stove.stoveManager = manager;
		stove.isFree = true;
		stove.isLocked = unlockedNumber > 0;
		stove.unlockedNumber = unlockedNumber;
		stove.positionOfItem = Obj ("PositionOfItem", stove.gameObject, 0, 10).transform;
		stove.timer = AddTimer (stove.gameObject);
		// Index 0 of both counter sets is the cooking look and index 1 the burning look, as
		// getItem and waitTillItemBurnt use them.
		stove.counterImages = Arts ("Counter", 2);
		stove.counterChildImages = Arts ("CounterFill", 2);
		// smoke [0] is normal smoke and smoke [1] burnt smoke; both start hidden, and the stove
		// turns on only one of them at a time.
		stove.smoke = new GameObject[] { Img ("Smoke", stove.gameObject, 0, 60, false).gameObject, Img ("BurntSmoke", stove.gameObject, 0, 60, false).gameObject };
		return stove;
	}

	/// <summary>
	/// The stoves reach TimerFill as GetChild (0) to set its sprite and fill, so it must stay the
	/// timer's first child.
	/// </summary>
	static GameObject AddTimer (GameObject parent)
	{
		GameObject timer = Img ("Timer", parent, 0, 90, false).gameObject;
		Img ("TimerFill", timer);
		return timer;
	}

	static void BuildMeat ()
	{
		MeatManager manager = Add<MeatManager> ("Meat", kitchen, -700, -350);
		manager.gameManager = gameManager;
		gameManager.meatManager = manager;
		// The trash image is parented to the kitchen, not to the meat manager, and both meats
		// share it.
		GameObject trash = Img ("Trash", kitchen, 850, -450).gameObject;
		// The array holds the sausage first and then the patty; the sausage gets unlockedNumber 2
		// and the patty 1.
		manager.meat = new Meat[] { AddMeat<Sausages> ("Sausage", manager, trash, 0, 2), AddMeat<Patty> ("Patty", manager, trash, 150, 1) };
	}

	static T AddMeat<T> (string name, MeatManager manager, GameObject trash, float x, int unlockedNumber) where T : Meat, new ()
	{
		T meat = Img (name, manager.gameObject, x).gameObject.AddComponent<T> ();
		meat.gameObject.AddComponent<Animation> ();
		// The Cooked child starts fully transparent. It must stay the meat's first child, because
		// SausagesStove fades it in through GetChild (0) while the raw image fades out, and gives
		// it imagesTransforamtion [2] once the meat burns.
		Img ("Cooked " + name, meat.gameObject).color = new Color (1, 1, 1, 0);
		meat.meatManager = manager;
		meat.isClickable = true;
		meat.trashObject = trash;
		meat.unlockedNumber = unlockedNumber;
		meat.imagesTransforamtion = Arts (name, 3);
		// imagesTransforamtion and simpleImages load the same three sprites; the Upgraded and
		// Burger sets are the alternatives.
		meat.simpleImages = Arts (name, 3);
		meat.meatUpgradedImages = Arts (name + " Upgraded", 3);
		meat.burgerUpgradedImages = Arts (name + " Burger", 3);
		meat.simpleRawImage = Art (name);
		meat.meatUpgradedRawImage = Art (name + " Upgraded");
		meat.meatBurgerUpgradedRawImage = Art (name + " Burger");
		// bunMeatImage starts as the plain in-bun sprite; Plate.placeMeat shows whatever
		// bunMeatImage holds when the meat lands in a bun.
		meat.bunMeatImage = meat.simpleMeatImage = Art (name + " In Bun");
		meat.bunMeatUpgradedImage = Art (name + " Upgraded In Bun");
		meat.bunBurgerUpgradedImage = Art (name + " Burger In Bun");
		return meat;
	}

	static void BuildBuns ()
	{
		BunManager manager = Add<BunManager> ("Buns", kitchen, -350, -350);
		manager.gameManager = gameManager;
		gameManager.bunManager = manager;
		// This follows the meat's order and numbers: the hot-dog bun first with 2, so SausagesBun
		// reads the key upgradeHotDogBurger2, then the patty bun with 1.
		manager.buns = new Bun[] { AddBun<SausagesBun> ("HotDogBun", manager, 0, 2), AddBun<PattyBun> ("PattyBun", manager, 150, 1) };
	}

	static T AddBun<T> (string name, BunManager manager, float x, int unlockedNumber) where T : Bun, new ()
	{
		T bun = Img (name, manager.gameObject, x).gameObject.AddComponent<T> ();
		bun.bunManager = manager;
		bun.isClickable = true;
		bun.unlockedNumber = unlockedNumber;
		// Two slots for the bun halves; Plate.placeBun places both and keeps index 1 on top as
		// lastBurger.
		bun.bunObjects = new GameObject[2];
		bun.parent = kitchen;
		bun.bunImages = Arts (name + " Half", 2);
		bun.upgradedBunImage = Arts (name + " Upgraded Half", 2);
		bun.upgradeRawImage = Art (name + " Upgraded");
		return bun;
	}

	static void BuildPlates ()
	{
		PlateManager manager = Add<PlateManager> ("Plates", kitchen, 0, -150);
		manager.gameManager = gameManager;
		gameManager.plateManager = manager;
		manager.pattyPlates = new PattyPlate[3];
		for (int i = 0; i < 3; i++) {
			// The patty plates sit under the patty stoves, at x -700, -550 and -400; the third is
			// locked with unlockedNumber 1. Dish "A" gives the order names "A1" and "A2".
			manager.pattyPlates [i] = AddPlate<PattyPlate> ("PattyPlate " + (i + 1), manager, -700 + 150 * i, i < 2 ? 0 : 1, "A");
		}
		manager.sausagesPlates = new SausagesPlate[2];
		for (int i = 0; i < 2; i++) {
			// The hot-dog plates use dish "B". Plate.placeMeat sets idOfProduct to "B1", and a
			// sauce then makes it "B2".
			manager.sausagesPlates [i] = AddPlate<SausagesPlate> ("HotDogPlate " + (i + 1), manager, 300 + 150 * i, i < 1 ? 0 : 2, "B");
		}
	}

	static T AddPlate<T> (string name, PlateManager manager, float x, int unlockedNumber, string dish) where T : Plate, new ()
	{
		T plate = Img (name, manager.gameObject, x).gameObject.AddComponent<T> ();
		plate.plateManager = manager;
		plate.isLocked = unlockedNumber > 0;
		plate.unlockedNumber = unlockedNumber;
		plate.orderNames = new List<string> { dish + "1", dish + "2" };
		// An empty id marks a plate with nothing to serve; onServingAction puts it back to "".
		plate.idOfProduct = "";
		plate.positionOfBun = Obj ("PositionOfBun", plate.gameObject, 0, 20).transform;
		// Every item placed on the plate is parented here, and onServingAction destroys all
		// children of this object.
		plate.parentOfBurger = Obj ("Burger", plate.gameObject).transform;
		plate.scaleOfItem = 1;
		return plate;
	}

	static void BuildVegitables ()
	{
		VegitableManager manager = Add<VegitableManager> ("Vegitables", kitchen, -50, -350);
		manager.gameManager = gameManager;
		gameManager.vegitableManager = manager;
		manager.vegitables = new Vegitables[] { AddVegitable<SladLeaf> ("Leaf", manager, 1), AddVegitable<Tomato> ("Tomato", manager, 2), AddVegitable<Onion> ("Onion", manager, 3) };
	}

	static T AddVegitable<T> (string name, VegitableManager manager, int siblingIndexNumber) where T : Vegitables, new ()
	{
		// The x offset is 100 × (index − 1): Leaf at 0, Tomato at 100 and Onion at 200.
		T vegitable = Img (name, manager.gameObject, 100 * (siblingIndexNumber - 1)).gameObject.AddComponent<T> ();
		vegitable.vegitableManager = manager;
		vegitable.isClickable = true;
		vegitable.siblingIndexNumber = siblingIndexNumber;
		return vegitable;
	}

	static void BuildSauces ()
	{
		SauceManager manager = Add<SauceManager> ("Sauces", kitchen, 300, -350);
		manager.gameManager = gameManager;
		gameManager.sauceManager = manager;
		manager.sauce = new Sauce[2];
		gameManager.sauces = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// Index 0 is the mayo (isMayo true) and index 1 the ketchup, at x 0 and 100; both
			// start hidden, and the same objects are also stored in gameManager.sauces.
			Sauce sauce = Img (i == 0 ? "Mayo" : "Ketchup", manager.gameObject, 100 * i, 0, false).gameObject.AddComponent<Sauce> ();
			sauce.sauceManager = manager;
			sauce.isClickable = true;
			sauce.isMayo = i == 0;
			manager.sauce [i] = sauce;
			gameManager.sauces [i] = sauce.gameObject;
		}
	}

	static void BuildFryer ()
	{
		Fryer fryer = Img ("Fryer", kitchen, 700, -150).gameObject.AddComponent<Fryer> ();
		GameObject obj = fryer.gameObject;
		fryer.gameManager = gameManager;
		gameManager.fryer = fryer;
		fryer.isClickable = true;
		fryer.isFree = true;
		fryer.firesToMake = 2;
		fryer.upgradeImage = Art ("Fryer Upgraded");
		fryer.friesInFryer = Img ("FriesInFryer", obj).gameObject;
		// The oil and bubbles start hidden and are what the fryer switches on.
		fryer.thingsToOn = new GameObject[] { Img ("Oil", obj, 0, 0, false).gameObject, Img ("Bubbles", obj, 0, 20, false).gameObject };
		fryer.timer = AddTimer (obj);
		Fries fries = Img ("Fries", obj, 0, 40, false).gameObject.AddComponent<Fries> ();
		fries.gameManager = gameManager;
		fries.fryer = fryer;
		// The fries carry the product id "D1", and the glass "C1"; plates use the A and B ids.
		fries.idOfProduct = "D1";
		fries.upgradedImage = Art ("Fries Upgraded");
		fries.unlockNumber = 1;
		fryer.fires = fries.gameObject;
		FriesHolderManager manager = Add<FriesHolderManager> ("FriesHolders", kitchen, 600, -350);
		manager.gameManager = gameManager;
		gameManager.friesHolderManager = manager;
		manager.friesHolders = new FriesHolder[3];
		for (int i = 0; i < 3; i++) {
			FriesHolder holder = Img ("FriesHolder " + (i + 1), manager.gameObject, 100 * i).gameObject.AddComponent<FriesHolder> ();
			holder.friesHolderManager = manager;
			holder.isFree = true;
			// Only the third holder (i == 2) starts locked, with unlockedNumber 1; the other two
			// get 0.
			holder.isLocked = i == 2;
			holder.unlockedNumber = i == 2 ? 1 : 0;
			holder.movePosition = Obj ("MovePosition", holder.gameObject, 0, 80).transform;
			holder.scaleOfItem = 1;
			holder.timeToReach = 0.3f;
			manager.friesHolders [i] = holder;
		}
	}

	static void BuildJuicer ()
	{
		Juicer juicer = Img ("Juicer", kitchen, 750, 100).gameObject.AddComponent<Juicer> ();
		GameObject obj = juicer.gameObject;
		juicer.gameManager = gameManager;
		gameManager.juicer = juicer;
		juicer.isClickable = true;
		juicer.isFree = true;
		juicer.glassToMake = 2;
		juicer.upgradeImage = Art ("Juicer Upgraded");
		juicer.poringImages = Img ("Pouring", obj, 0, 30, false);
		juicer.spriteOfPouring = Arts ("Pouring", 2);
		juicer.timer = AddTimer (obj);
		Glass glass = Img ("Glass", obj, 0, -20).gameObject.AddComponent<Glass> ();
		// The glass does not take raycasts, so a tap on it at rest is not caught by the glass
		// itself.
		glass.GetComponent<Image> ().raycastTarget = false;
		// The Drink child starts with fill 0.
		Img ("Drink", glass.gameObject).fillAmount = 0;
		glass.gameManager = gameManager;
		glass.juicer = juicer;
		glass.idOfProduct = "C1";
		glass.upgradeImage = Art ("Glass Upgraded");
		glass.unlockNumber = 1;
		juicer.glass = glass.gameObject;
		GlassHolderManager manager = Add<GlassHolderManager> ("GlassHolders", kitchen, 650, 0);
		manager.gameManager = gameManager;
		gameManager.glassHolderManager = manager;
		manager.glassHolders = new GlassHolder[3];
		for (int i = 0; i < 3; i++) {
			GlassHolder holder = Img ("GlassHolder " + (i + 1), manager.gameObject, 100 * i).gameObject.AddComponent<GlassHolder> ();
			holder.glassHolderManager = manager;
			holder.isFree = true;
			// The glass holders match the fries holders, except that no scaleOfItem is set here.
			holder.isLocked = i == 2;
			holder.unlockedNumber = i == 2 ? 1 : 0;
			holder.movePosition = Obj ("MovePosition", holder.gameObject, 0, 80).transform;
			holder.timeToReach = 0.3f;
			manager.glassHolders [i] = holder;
		}
	}

	/// <summary>
	/// A dialogue inside its panel; both start hidden.
	/// </summary>
	static GameObject Dialogue (string name)
	{
		return Img (name + "Dialogue", Img (name + "Panel", kitchen, 0, 0, false).gameObject, 0, 0, false).gameObject;
	}

	static void BuildDialogues (UiMAnager uiManager)
	{
		GameObject pause = uiManager.pauseDialogue = Dialogue ("Pause");
		// Both dialogues pass themselves to the same continue handler, so one method serves both,
		// and both exit buttons call clickOnExitButton.
		Btn ("PauseContinue", pause, () => uiManager.clickOnContineuButton (pause), -100);
		Btn ("PauseExit", pause, () => uiManager.clickOnExitButton (), 100);
		GameObject exit = uiManager.exitDialogue = Dialogue ("Exit");
		Btn ("ExitContinue", exit, () => uiManager.clickOnContineuButton (exit), -100);
		Btn ("ExitYes", exit, () => uiManager.clickOnExitButton (), 100);
		// The rate dialogue and its buttons belong to gameManager, not to uiManager.
		GameObject rate = gameManager.rateDialogue = Dialogue ("Rate");
		Btn ("Like", rate, () => gameManager.clickOnLikeButton (), -150);
		Btn ("DontLike", rate, () => gameManager.clickOnDontLikeButton ());
		Btn ("NotNow", rate, () => gameManager.clickOnNotNow (), 150);
	}

	static void BuildGameComplete ()
	{
		GameComplete gameComplete = Add<GameComplete> ("GameComplete", kitchen);
		gameComplete.gameManager = gameManager;
		gameManager.gameComplete = gameComplete;
		GameObject complete = gameComplete.levelCompleteDialogue = Dialogue ("LevelComplete");
		gameComplete.congradulationText = Img ("Congratulations", complete, 0, 250);
		gameComplete.congradulationText.gameObject.AddComponent<Animation> ();
		// The congratulation image starts disabled, and the star particles below start hidden.
		gameComplete.congradulationText.enabled = false;
		gameComplete.starsParticles = Add<ParticleSystem> ("Stars", complete, 0, 0, false);
		gameComplete.keyText = Txt ("Keys", complete);
		gameComplete.totalCoinsText = Txt ("TotalCoins", complete);
		Btn ("Next", complete, () => gameComplete.clickOnNext (), 200, -250);
		Btn ("Home", complete, () => gameComplete.clickOnHome (), 0, -250);
		Btn ("Replay", complete, () => gameComplete.clickOnReplay (), -200, -250);
		// Next, Home and Replay sit in a row at y -250, with Watch above them at -120.
		Btn ("Watch", complete, () => gameComplete.clickOnWatch (), 0, -120);
		GameObject fail = gameComplete.levelFailDialogue = Dialogue ("LevelFail");
		gameComplete.targetImageOnLevelFail = Img ("FailTarget", fail, -60);
		gameComplete.targetImageSprite = Arts ("Target", 3);
		// Index 0 is the level text of the complete dialogue and index 1 that of the fail
		// dialogue.
		gameComplete.levelText = new Text[] { Txt ("Level", complete), Txt ("FailLevel", fail) };
		gameComplete.targetTextForLevelFail = new Text[] { Txt ("Reached", fail), Txt ("OfTarget", fail) };
		// FailReplay and FailHome reuse the same gameComplete handlers as the complete dialogue's
		// Replay and Home.
		Btn ("FailReplay", fail, () => gameComplete.clickOnReplay (), -150, -250);
		Btn ("FailHome", fail, () => gameComplete.clickOnHome (), 150, -250);
		Btn ("Skip", fail, () => gameComplete.calickOnSkipLevelWatchVedio (), 0, -120);
	}

	static void BuildTutorial ()
	{
		// The tutorial is not linked to gameManager; the stove code reaches it through
		// Tutorial.instance. The hand and the chef dialogue start hidden, and HelpText is the text
		// shown in the chef dialogue.
		Tutorial tutorial = Add<Tutorial> ("Tutorial", kitchen);
		tutorial.hand = Img ("Hand", tutorial.gameObject, 0, 0, false).gameObject;
		tutorial.hand.AddComponent<Animation> ();
		tutorial.dialogueOfCharacter = Img ("Chef", tutorial.gameObject, -700, 300, false).gameObject;
		tutorial.textOfDialogue = Txt ("HelpText", tutorial.dialogueOfCharacter);
	}
}
