/*
 * Runs one level of a cooking game. On start it copies the level's targets from ItemsEconomy,
 * picks one goal (coins, dishes or thumbs-up), shows it on the HUD and sends customers on a timer.
 * Clicks on buns, meat, vegetables, sauces, fries and glasses come in here and are passed to the
 * matching manager, mostly PlateManager. Each customer who leaves raises customersInOut and sends
 * the next one. Once all customers have left or time runs out, the timer stops and the level is
 * judged against the chosen goal, sometimes after a rate dialogue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using DG.Tweening;
public class GameManager : MonoBehaviour {
	[Header("Managers")]
	public UpgradeItemsManager upgradeItemManager;
	public StoveManager stoveManager;
	public MeatManager meatManager;
	public PlateManager plateManager;
	public BunManager bunManager;
	public VegitableManager vegitableManager;
	public GlassHolderManager glassHolderManager;
	public FriesHolderManager friesHolderManager;
	public CustomerManager customerManager;
	public GameComplete gameComplete;
	public SauceManager sauceManager;
	public UiMAnager uiManager;
	public Fryer fryer;
	public Juicer juicer;

	[Header("GameObjects")]
	public GameObject rateDialogue;
	public GameObject[] sauces;
	[Header("Other Variables")]
	public List<string> idsOfOrders;
	public int serveDishes;
	public int thumbsUp;
	public int currentCoins;
	public int totalCustomersOfLevel;
	/// <summary>
	/// Raised on every send attempt, including attempts after the last customer, so it can go past
	/// totalCustomersOfLevel; customersInOut only counts customers who have left.
	/// </summary>
	public int customerCounter;
	public int customersInOut;
	[Header("Target Things")]
	public int levelNumber;
	public int subLevelNumber;
	public int targetLTime;
	public int targetLDishes;
	public int targetLThumbsUp;
	public int targetLCoins;
	public int targetLKeys;
	public int targetLCustomerTime;
	/// <summary>
	/// 0 = coins, 1 = dishes, 2 = thumbs-up. It is chosen in playGame and decides which counter
	/// moves the bar and which one is judged at the end.
	/// </summary>
	public int currentTask;
	public bool isTyping;
	public bool isTimeOut;
	public bool isGameCompleted;

	public Animation adButton;
	public List<string> tutorialStrings = new List<string>();
	// Use this for initialization
	void Start () {
		playGame();
		StartCoroutine(playAnimationOfAdButton());
	}

	/// <summary>
	/// Plaies the game.
	/// </summary>
	public void playGame()
	{
		isGameCompleted = false;
		SoundManager._instance.changeTrack (SoundManager._instance.gamePlayMusic [0]);
		levelNumber=ItemsEconomy.instance.levelNumber;
		subLevelNumber=ItemsEconomy.instance.subLevelNumber;
		targetLTime=ItemsEconomy.instance.targetTime;
		targetLDishes=ItemsEconomy.instance.targetDishes;
		targetLThumbsUp=ItemsEconomy.instance.targetThumbsUp;
		targetLCoins=ItemsEconomy.instance.targetCoins;
		targetLKeys=ItemsEconomy.instance.targetKeys;
		targetLCustomerTime =ItemsEconomy.instance.targetCustomerTime;
		totalCustomersOfLevel = ItemsEconomy.instance.totalCustomerOfLevel;
		customerManager.setTotalTimeOfCustomer (targetLCustomerTime);
		// Coins take priority, then dishes, then thumbs-up. For example, coins 0, dishes 5 and
		// thumbs 3 gives task 1 with target 5. If all three are zero, currentTask keeps its
		// Inspector value and no target is set.
		if (targetLCoins > 0) {
			currentTask = 0;
			uiManager.setTotalTarget (currentTask,targetLCoins);
		}
		else if (targetLDishes > 0) {
			currentTask = 1;
			uiManager.setTotalTarget (currentTask,targetLDishes);

		}
		else if (targetLThumbsUp > 0) {
			currentTask = 2;
			uiManager.setTotalTarget (currentTask,targetLThumbsUp);
		}
		// A time limit takes the second HUD slot (mode 1). Otherwise the slot shows the customer
		// count (mode 0).
		if (targetLTime > 0)
		{
			uiManager.setTargetIconAndTextForCustomerOrTime (1, targetLTime);
		}
		else {
			uiManager.setTargetIconAndTextForCustomerOrTime (0, totalCustomersOfLevel);
		}

		// The first tutorial level sends one customer after 3 s. Other levels start four
		// customers. Later customers are sent only from the leave callbacks.
		if (levelNumber == 1 && subLevelNumber == 0) {
			StartCoroutine (startTutorial ());
		} else {
			StartCoroutine (startSendingCustomer ());
		}
		// Sauces are switched on from level 7. Below that they keep their scene state.
		if (levelNumber >= 7) {
			for (int a = 0; a < sauces.Length; a++) {
				sauces [a].SetActive (true);
			}
		}
			
		UpgradeItemsAllItems ();
	}
	IEnumerator startTutorial()
	{
		yield return new WaitForSeconds (3);
		commonThingsOnCustomerSend ();
	}
	/// <summary>
	/// Starts the sending customer.
	/// </summary>
	/// <returns>The sending customer.</returns>
	IEnumerator startSendingCustomer()
	{
		
		// The waits run one after another, so customers arrive at 3, 8, 15 and 24 seconds.
		yield return new WaitForSeconds (3);
		commonThingsOnCustomerSend ();
		yield return new WaitForSeconds (5);
		commonThingsOnCustomerSend ();
		yield return new WaitForSeconds (7);
		commonThingsOnCustomerSend ();
		yield return new WaitForSeconds (9);
		commonThingsOnCustomerSend ();
	}

	/// <summary>
	/// Upgrades the items all items.
	/// </summary>
	public void UpgradeItemsAllItems()
	{
		stoveManager.upgradeStoves ();
		meatManager.upgradeMeat ();
		plateManager.upgradePlates ();
		bunManager.upgradeBuns ();
		vegitableManager.upgradeVegitable ();
		glassHolderManager.upgradeGlassHolders ();
		friesHolderManager.upgradeFriesHolder ();
		sauceManager.upgradeSauces ();
	}
	/// <summary>
	/// Upgrades the fryer.
	/// </summary>
	public void upgradeFryer()
	{
		fryer.upgradeItem ();
	}

	/// <summary>
	/// Upgrades the juicer.
	/// </summary>
	public void upgradeJuicer()
	{
		juicer.upgradeItem ();
	}

	/// <summary>
	/// Gets the and set targetes thing.
	/// </summary>
	public void getAndSetTargetesThing(int rewardOfItems,int dishesServed,bool isAngery)
	{
		// Coins always add up, whatever the task, and only this reward is passed to the game-wide
		// total setter. The bar follows the active task's counter only, so serveDishes grows only
		// in task 1 and thumbsUp only in task 2.
		currentCoins += rewardOfItems;
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = rewardOfItems;
		if (currentTask == 0) {
			uiManager.updateTargetedBar (currentCoins);
		}
		else if (currentTask == 1) {
			serveDishes += dishesServed;
			uiManager.updateTargetedBar (serveDishes);
		}
		else if (currentTask == 2) {
			// A thumbs-up counts only when the customer was not angry. The bar is refreshed either
			// way.
			if (!isAngery) {
				thumbsUp++;
			}
			uiManager.updateTargetedBar (thumbsUp);
		}
	}
	public void prePareOrder()
	{
		// customerCounter is 1-based here because it was just raised, so customer 1 reads row 0.
		// The guard stops reads past the list end; in that case idsOfOrders keeps the previous
		// order.
		if (customerCounter <= ItemsEconomy.instance.levelDataList.Count) {
			idsOfOrders = ItemsEconomy.instance.levelDataList [customerCounter - 1];
		}
	}

	/// <summary>
	/// Clickeds the on item for serving.
	/// </summary>
	/// <param name="plateClicked">Plate clicked.</param>
	public void clickedOnItemForServing(GameObject plateClicked)
	{
		customerManager.clickedOnItem (plateClicked);
	}

	/// <summary>
	/// Clicks the on bun.
	/// </summary>
	/// <param name="buns">Buns.</param>
	public void clickOnBun(GameObject[] buns)
	{
		if (buns [0].GetComponent<PattyBun> () != null) {
			plateManager.placePattyBun (buns);
		} else if (buns [0].GetComponent<SausagesBun> () != null) {
			plateManager.placeSausageBun (buns);
		}
				
	}

	/// <summary>
	/// Sends the friess on positions.
	/// </summary>
	/// <param name="friesClone">Fries clone.</param>
	public void sendfriesOnPositions(GameObject friesClone)
	{
		friesHolderManager.placeFriessOnTable (friesClone);
	}

	/// <summary>
	/// Sends the glass on positions.
	/// </summary>
	/// <param name="glass">Glass.</param>
	public void sendGlassOnPositions(GameObject glass)
	{
		glassHolderManager.placeGlassOnTable (glass);
	}

	/// <summary>
	/// Assigns the meat to stove.
	/// </summary>
	/// <param name="item">Item.</param>
	public void assignMeatToStove(GameObject item)
	{
		stoveManager.placeItemOnStove (item);
	}

	/// <summary>
	/// Clickeds the on vegitable.
	/// </summary>
	/// <param name="vegi">Vegi.</param>
	public void clickeOnVegitable(GameObject vegi)
	{
		plateManager.placeVegiInburger (vegi);
	}

	/// <summary>
	/// Places the meat inbun.
	/// </summary>
	/// <param name="meat">Meat.</param>
	public void placeMeatInbun(GameObject meat)
	{

		if(meat.GetComponent<Patty>() != null)
		{
			plateManager.placePattyOnPlate (meat);
		}else if(meat.GetComponent<Sausages>() != null)
		{
			plateManager.placeSausagesOnPlate (meat);
		}
	}

	/// <summary>
	/// Determines whether this instance is bun placed the specified meat.
	/// </summary>
	/// <returns><c>true</c> if this instance is bun placed the specified meat; otherwise, <c>false</c>.</returns>
	/// <param name="meat">Meat.</param>
	public bool isBunPlaced(GameObject meat)
	{
		return plateManager.isBunPlaced (meat);
	}

	/// <summary>
	/// Clicks the on sauce.
	/// </summary>
	/// <param name="sauce">Sauce.</param>
	public void clickOnSauce(GameObject sauce)
	{
		plateManager.placeSauceOnPlate (sauce);		
	}
	/// <summary>
	/// Customers the time out send next.
	/// </summary>
	public void customerTimeOutSendNext()
	{
		customersInOut++;
		commonThingsOnCustomerSend ();
	}

	/// <summary>
	/// Customers the sevedsend next customer.
	/// </summary>
	public void customerSevedSendNextCustomer()
	{
		customersInOut++;
		commonThingsOnCustomerSend ();
	}

	/// <summary>
	/// Commons the things on customer send.
	/// </summary>
	void commonThingsOnCustomerSend()
	{
		// The counter rises even when no customer is left. A customer is only sent while the
		// counter is within the level total.
		customerCounter++;
		if (customerCounter <= totalCustomersOfLevel) {
			uiManager.descreaseCustomerCounter ();
			prePareOrder ();
			customerManager.sendCustomerWithOrder (idsOfOrders, currentTask);
		}

		// Each send checks the end condition again, with no delay.
		StartCoroutine (commonThingsOnGameComplete (0));
		
	}
	IEnumerator commonThingsOnGameComplete(int time)
	{
		yield return new WaitForSeconds (time);
		// The level ends when every customer has left or time is out. If callRatingDialogue
		// returns false, the result is judged at once. If it returns true, no result is judged
		// here.
		if (totalCustomersOfLevel <= customersInOut || isTimeOut) {
			uiManager.stopTimer();
			if (!gameComplete.callRatingDialogue ()) commonThingsOnGameComplete ();
		}
	}

	public void callRateDialogue()
	{
		// Shown only while the stored flag is 0. Like and Don't Like set it to 1, but Not Now does
		// not, so the dialogue can come back on a later level. After the 0.3 s scale-in, timeScale
		// 0 pauses play until a button is pressed.
		if (PlayerPrefs.GetInt ("callRateDialogue", 0) == 0) {
			rateDialogue.transform.parent.gameObject.SetActive (true);
			rateDialogue.SetActive (true);
			rateDialogue.transform.DOScale (Vector3.one, 0.3f).OnComplete (() => {
				Time.timeScale = 0;
			});
		}
		else {
			commonThingsOnGameComplete ();
		}
	}


	public void clickOnLikeButton()
	{
		// Stores the flag first, so the dialogue is not offered again, then opens the store page.
		PlayerPrefs.SetInt ("callRateDialogue", 1);
		commonThingsOnRateDialogue ("Like Button Pressed from Rate Dialogue");
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.melrovik.fashion.store.manager.cashier.girl");
	}

	public void clickOnDontLikeButton()
	{
		PlayerPrefs.SetInt ("callRateDialogue", 1);
		commonThingsOnRateDialogue ("Don't Like Button Pressed from Rate Dialogue");
	}

	public void clickOnNotNow()
	{
		commonThingsOnRateDialogue ("Not Now Button Pressed from Rate Dialogue");
	}

	public void commonThingsOnRateDialogue(string text)
	{
		// Time must run again before the closing tween. At timeScale 0 a scaled-time DOTween tween
		// would not advance, and the result would never be judged. DOKill stops a scale-in that
		// may still be running.
		Time.timeScale = 1;
		ConsoliGSSUtills.logScreen (text);
		SoundManager._instance.buttonSound (1);
		rateDialogue.transform.DOKill ();
		rateDialogue.transform.DOScale (new Vector3(0.5f,0.5f,0.5f), 0.3f).OnComplete (() => {
			rateDialogue.SetActive(false);
			commonThingsOnGameComplete ();
		});
	}

	public void commonThingsOnGameComplete()
	{
		// The goal counter is compared with its target, and reaching the target counts as a win.
		// For example, task 0 with target 100 and 120 coins is completed. A currentTask outside 0
		// to 2 judges nothing but still marks the level complete.
		switch (currentTask) {
		case 1:
			if (targetLDishes <= serveDishes) {
				gameComplete.levelCompleted ();
			} else {
				gameComplete.levelFailed ();
			}
			break;
		case 2:
			if (targetLThumbsUp <= thumbsUp) {
				gameComplete.levelCompleted ();
			} else {
				gameComplete.levelFailed ();
			}
			break;
		case 0:
			if (targetLCoins <= currentCoins) {
				gameComplete.levelCompleted ();
			} else {
				gameComplete.levelFailed ();
			}
			break;
		}
		isGameCompleted = true;
		// The auto-stove and auto-customer flags are cleared when the level ends.
		PlayerPrefs.SetInt (GameConstants.autoOfStoves, 0);
		PlayerPrefs.SetInt (GameConstants.autoOfCustomer, 0);
	}

	public void timeEndOfLevel()
	{
		// Setting isTimeOut also makes the end check in the coroutine pass if it runs later.
		isTimeOut = true;
		commonThingsOnGameComplete ();
	}

	public void playTutorialForPattyStove()
	{
		// Tutorial text is picked by fixed positions in tutorialStrings. The fryer prompt reads
		// index 11, so the list needs at least twelve entries.
		meatManager.playTutorialForPattyStove (tutorialStrings[1]);
	}

	public void playTutorialForPattyBun()
	{
		bunManager.playTutorialForPattyBun (tutorialStrings[0]);
	}
	public void vegitableTutorial()
	{
		vegitableManager.PlayTutorialForVegitable (tutorialStrings[3]);
	}
	public void playTutorialForSausagesStove()
	{
		meatManager.playTutorialForSausagesStove (tutorialStrings[6]);
	}

	public void playTutorialForSausagesBun()
	{
		bunManager.playTutorialForSausagesBun (tutorialStrings[5]);
	}



	public void playTutorialForColdDrinkMachine()
	{
		// Clears the previous prompt, moves the hand to the juicer and types the line.
		Tutorial.instance.offTutorial ();
		Tutorial.instance.MoveHandOnPositionAndClick (juicer.gameObject);
		Tutorial.instance.typeWordOnDialogueOfCharacter (tutorialStrings [9]);
	}

	public void playTutorialForFryer()
	{
		Tutorial.instance.offTutorial ();
		Tutorial.instance.MoveHandOnPositionAndClick (fryer.gameObject);
		Tutorial.instance.typeWordOnDialogueOfCharacter (tutorialStrings [11]);
	}

	IEnumerator playAnimationOfAdButton()
	{
		// The int overload of Random.Range leaves out the maximum, so this gives a whole delay of
		// 10 to 19 s. The same delay is used for the stopped and the playing phase. The coroutine
		// then starts itself again, so it loops while this object is active.
		int randTime = UnityEngine.Random.Range (10, 20);
		yield return new WaitForSeconds (randTime);
		adButton.Stop ();
		yield return new WaitForSeconds (randTime);
		adButton.Play ();
		StartCoroutine (playAnimationOfAdButton ());
	}

	public void clickOnAdsButton()
	{
		SoundManager._instance.buttonSound (1);
		ConsoliGSSUtills.logScreen ("Gameplay Ads Clicked");
		// Logs the click and asks for ad type 5.
		ConsoliGSSUtills.showAd (5);
	}
	// Update is called once per frame
	void Update () {
	}
}
