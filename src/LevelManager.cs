/*
 * Runs the level-select screen. It reads coin totals and the current level's targets from
 * ItemsEconomy, animates a progress scroll bar, and opens and closes dialogues with a DOTween
 * bounce (scale to 1.2, then back to 1 over two 0.2 s tweens). Dialogues are shown by activating
 * the parent first and then the dialogue, and hidden in the same order once the closing bounce
 * ends. Choosing play loads scene index 1. A PlayerPrefs flag decides whether the tutorial hand
 * points at the upgrade button, and closing a dialogue or opening upgrades sets it to 1 so the
 * hint stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
public class LevelManager : MonoBehaviour {
	[Header("Scripts")]
	public Level[] level;
	public UpgradeItemsManager upgradeItemManager;
	[Header("GameObjects")]
	public GameObject targetScreen;
	public GameObject noJobAvaiableDialogue;
	public GameObject informationDialogue;
	public GameObject upgradeButton;
	[Header("UI Stuff")]
	public Image targetImage;
	public Image timer;
	public Image coinsForShowOnBar;
	public Sprite[] targetedIcons;
	public Text textForLevelNumber;
	public Text targetText;
	public Text newEateryText;
	public Text textForCoins;
	public Text notificationText;
	public Text informationDialogueText;
	public Scrollbar scrollValueBar;
	[Header("Other Variables")]
	public bool isPressed;
	[Header("Target Things")]
	public int levelNumber;
	public int subLevelNumber;
	public int targetLTime;
	public int targetLDishes;
	public int targetLThumbsUp;
	public int targetLCoins;
	public int totalcoins;
	int counter;
	public string targetTextForNotification;
	public string timerTextForNotification;
	// Use this for initialization
	void Start () {
		// Shows the stored coin total as soon as the screen loads, before any add or subtract call
		// refreshes it.
		textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();
	}

	/// <summary>
	/// Changes the scroll value.
	/// </summary>
	/// <param name="level">Level.</param>
	public void changeScrollValue(Level level)
	{
		StartCoroutine (changeValueOfScroll (level));
	}
	/// <summary>
	/// Raises the bar from 0 in 0.01 steps every 0.05 s and stops one step short of the target. For
	/// valueOfScroll 0.5 the bar ends near 0.49 after about 2.5 s. At 0.01 or below it is never
	/// written. Each call starts its own independent coroutine.
	/// </summary>
	IEnumerator changeValueOfScroll(Level level)
	{
		float valueToincrease = 0.0f;
		while (true) {
			valueToincrease += 0.01f;
			if (valueToincrease >= level.valueOfScroll) {
				break;
			}
			scrollValueBar.value = valueToincrease;
			yield return new WaitForSeconds (0.05f);
		}
	}
	/// <summary>
	/// Shows the why level cant open.
	/// </summary>
	/// <param name="level">Level.</param>
	public void ShowWhyLevelCantOpen(Level level)
	{
		// The key count comes from PlayerPrefs and reads 0 when the key has never been saved.
		informationDialogueText.text = "You need " + level.requiredKeys+ " keys to play this level,"
			+" You've "+ PlayerPrefs.GetInt(GameConstants.keyValue,0)+" keys, Play the previous levels to find the keys!!!";
		SoundManager._instance.popUpSound (1);
		informationDialogue.transform.parent.gameObject.SetActive (true);
		informationDialogue.SetActive (true);
		informationDialogue.transform.DOScale (new Vector3(1.2f,1.2f,1.2f), 0.2f).OnComplete(()=>{informationDialogue.transform.DOScale(new Vector3(1,1,1),0.2f);});
	}

	/// <summary>
	/// Playes the animation.
	/// </summary>
	public void playAnimationsOfLevel()
	{
		for (int a = 0; a < level.Length;a++) {
			level [a].playAnimations ();
		}
		// Shows the saved key count out of a fixed 30, defaulting to 0.
		newEateryText.text = PlayerPrefs.GetInt(GameConstants.keyValue,0).ToString() + "/30";
	}

	/// <summary>
	/// Subtracts the coins.
	/// </summary>
	/// <param name="coins">Coins.</param>
	public void subtractCoins(int coins)
	{
		SoundManager._instance.coinsSubtractSound (1);
		ItemsEconomy.instance.SUBTRACT_TOTAL_COINS_OF_GAME (coins);
		showCoins ();
	}
	public void addCoins(int coins)
	{
		SoundManager._instance.coinsSubtractSound (1);
		// Hands the amount to the coin property's setter instead of a dedicated add call, so the
		// new total is whatever that setter stores.
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = coins;
		showCoins ();
	}
	/// <summary>
	/// Shows the coins.
	/// </summary>
	public void showCoins()
	{
		// Needs an Animation component on the coin bar image, and plays it on every coin change.
		coinsForShowOnBar.GetComponent<Animation> ().Play();
		textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();
	}
	/// <summary>
	/// Shows the target screen.
	/// </summary>
	public void showTargetScreen()
	{
		levelNumber = ItemsEconomy.instance.levelNumber;
		subLevelNumber = ItemsEconomy.instance.subLevelNumber;
		targetLTime = ItemsEconomy.instance.targetTime;
		targetLDishes = ItemsEconomy.instance.targetDishes;
		targetLThumbsUp = ItemsEconomy.instance.targetThumbsUp;
		targetLCoins = ItemsEconomy.instance.targetCoins;
		// Sub-levels are stored from 0 but shown from 1, so level 2 with sub-level 0 reads "Level
		// 2 - 1".
		textForLevelNumber.text = "Level "+levelNumber+" - "+(subLevelNumber+1);
		// Only one target is shown, chosen in this order: coins, then dishes, then thumbs up. With
		// coins 0 and dishes 5 the text is "Serve 5 dishes". If all three are 0, the sprite and
		// the target text keep their earlier values.
		if (targetLCoins > 0) {
			targetTextForNotification = "Earn "+targetLCoins+" coins";
			targetImage.sprite = targetedIcons[0];
			targetText.text = targetLCoins+"";
		}
		else if (targetLDishes > 0) {
			targetTextForNotification = "Serve "+targetLDishes+" dishes";
			targetImage.sprite = targetedIcons[1];
			targetText.text = targetLDishes+"";
		}
		else if (targetLThumbsUp > 0) {
			targetTextForNotification = "Get "+targetLThumbsUp+" thumbs up";
			targetImage.sprite = targetedIcons[2];
			targetText.text = targetLThumbsUp+"";
		}
		// Adds the time limit to the target text, so 5 dishes in 60 seconds becomes "Serve 5
		// dishes in 60 seconds." With no limit, the sentence just ends with a period.
		if (targetLTime > 0) {
			timerTextForNotification = " in "+targetLTime+" seconds.";
			timer.enabled = true;
		}else {
			timer.enabled = false;
			timerTextForNotification = ".";
		}
		// The upgrade button pulses only from level 4 upward, and only while some item can still
		// be upgraded.
		if(levelNumber > 3 && !upgradeItemManager.checkIsAllItemsUpgraded())
		{
			upgradeButton.GetComponent<Animation>().Play();
			upgradeButton.transform.GetChild (0).gameObject.SetActive (true);
		}else {
			upgradeButton.GetComponent<Animation>().Stop();
			upgradeButton.transform.GetChild (0).gameObject.SetActive (false);
		}
		notificationText.text = targetTextForNotification + timerTextForNotification;
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popUpSound (1);
		targetScreen.transform.parent.gameObject.SetActive (true);
		targetScreen.SetActive (true);
		targetScreen.transform.DOScale (new Vector3(1.2f,1.2f,1.2f), 0.2f).OnComplete(()=>{
			targetScreen.transform.DOScale(new Vector3(1,1,1),0.2f);
			// GetInt without a default returns 0 for a missing key, so a first-time player sees
			// the upgrade hint once the bounce finishes.
			if (PlayerPrefs.GetInt (GameConstants.upgradeClickedToturial) == 0) {
				Tutorial.instance.offTutorial ();
				Tutorial.instance.MoveHandOnPositionAndClick (upgradeButton);
				Tutorial.instance.typeWordOnDialogueOfCharacter ("You can find upgrades by taping here.");
			}
		});
	}

	/// <summary>
	/// Clicks the on play button of target screen.
	/// </summary>
	public void clickOnPlayButtonOfTargetScreen()
	{
		ConsoliGSSUtills.hideBanner ();
		SoundManager._instance.buttonSound (1);
		// Loads the scene at build index 1.
		SceneManager.LoadScene (1);
	}

	/// <summary>
	/// Shows the no job available dialogue.
	/// </summary>
	public void showNoJobAvailableDialogue()
	{
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popUpSound (1);
		noJobAvaiableDialogue.transform.parent.gameObject.SetActive (true);
		noJobAvaiableDialogue.SetActive (true);
		noJobAvaiableDialogue.transform.DOScale (new Vector3(1.2f,1.2f,1.2f), 0.2f).OnComplete(()=>{noJobAvaiableDialogue.transform.DOScale(new Vector3(1,1,1),0.2f);});
	}

	/// <summary>
	/// Clicks the on cross button of dialogue.
	/// </summary>
	/// <param name="dialogue">Dialogue.</param>
	public void clickOnCrossButtonOfDialogue(GameObject dialogue)
	{
		Tutorial.instance.offTutorial ();
		PlayerPrefs.SetInt (GameConstants.upgradeClickedToturial, 1);
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		// Hides the dialogue only after both tweens finish, so it stays visible and clickable for
		// about 0.4 s.
		dialogue.transform.DOScale (new Vector3(1.2f,1.2f,1.2f), 0.2f).OnComplete(()=>{
			dialogue.transform.DOScale(new Vector3(1,1,1),0.2f).OnComplete(()=>{
				dialogue.transform.parent.gameObject.SetActive (false);
				dialogue.SetActive (false);
			});
		});
	}

	/// <summary>
	/// Clicks the on okbutton of find job.
	/// </summary>
	public void clickOnOkbuttonOfFindJob()
	{
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popUpSound (1);
		// Closes the dialogue with the same bounce as the cross button, hiding the parent and then
		// the dialogue.
		noJobAvaiableDialogue.transform.DOScale (new Vector3(1.2f,1.2f,1.2f), 0.2f).OnComplete(()=>{
			noJobAvaiableDialogue.transform.DOScale(new Vector3(1,1,1),0.2f).OnComplete(()=>{
				noJobAvaiableDialogue.transform.parent.gameObject.SetActive (false);
				noJobAvaiableDialogue.SetActive (false);
			});
		});
	}

	/// <summary>
	/// Clicks the on upgrade button.
	/// </summary>
	/// <param name="dialogue">Dialogue.</param>
	public void clickOnUpgradeButton(GameObject dialogue)
	{
		PlayerPrefs.SetInt (GameConstants.upgradeClickedToturial, 1);
		Tutorial.instance.offTutorial ();
		// Hides the target screen at once, without the bounce, so it never overlaps the upgrade
		// dialogue.
		targetScreen.transform.parent.gameObject.SetActive (false);
		targetScreen.SetActive (false);
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popUpSound (1);
		dialogue.transform.parent.gameObject.SetActive (true);
		dialogue.SetActive (true);
	}
	public void LoadingScreen(int levelNumber)
	{
		// Only the first call has any effect, because isPressed is never cleared here. That call
		// writes 1 under a key built from GameConstants.levelNumber and levelNumber + 1, then
		// replays every level's animation.
		if (!isPressed) {
			PlayerPrefs.SetInt (GameConstants.levelNumber + (levelNumber + 1), 1);
			isPressed = true;
			playAnimationsOfLevel ();
		}
	}
}
