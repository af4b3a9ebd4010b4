/*
 * Drives the main menu: on load it uses a PlayerPrefs flag to decide whether to open straight into
 * level selection or to show the menu with a banner, and it sets the sound and music icons from
 * saved settings. Button handlers switch to level selection, slide the settings buttons out and
 * back with DOTween, toggle the saved sound and music flags, and open or close dialogues with a
 * scale pop. A tag in GameConstants.checkForWatchVideo links the free-coins button to the
 * rewarded-video handler, which is subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class MainMenu : MonoBehaviour {

	[Header("GameObjects")]
	public GameObject levelSelection;
	public GameObject settingsButtons;
	public GameObject exitDialogue;
	/// <summary>
	/// Target points for the settings buttons, matched to the children of settingsButtons by index,
	/// so it needs at least as many entries as that object has children.
	/// </summary>
	public GameObject[] buttonsPosition;
	public GameObject shopDialogue;
	public GameObject settingDialogue;
	public GameObject dialogueConst;

	[Header("UI Stuff")]
	public Image sound;
	public Image music;
	public Sprite[] soundImages;
	public Sprite[] musicImages;
	/// <summary>
	/// Counts play presses for this scene instance only; it is not saved, so every load starts from
	/// its Inspector value.
	/// </summary>
	public int shopCounter;
	[Header("Other Variables")]
	public bool toggleSettings;

	void  Start () {
        // Subscribed here and removed in OnDestroy, so the static ad event does not call into a
        // destroyed menu.
        ConsoliAds.onRewardedVideoAdCompletedEvent += rewardOnRewardedVideo;
        levelSelection.GetComponent<LevelManager> ().showCoins ();
		if(PlayerPrefs.GetInt("1300",0) == 1)
        {
            PlayerPrefs.SetInt("LockItemUnlocked",1);
        }
		// The flag is reset to 0 just below, so a value of 1 redirects only this one load to the
		// level screen.
		if(PlayerPrefs.GetInt(GameConstants.shouldLevelScreenActive,0) == 1)
        {
            levelSelection.SetActive(true);
            levelSelection.GetComponent<LevelManager>().playAnimationsOfLevel();
			this.transform.gameObject.SetActive(false);
			SoundManager._instance.changeTrack(SoundManager._instance.levelSelectionMusic);
        }
        else
        {
            levelSelection.SetActive(false);
			this.transform.gameObject.SetActive(true);
			ConsoliGSSUtills.logScreen("Banner shown");
            ConsoliGSSUtills.showBanner();
            SoundManager._instance.changeTrack(SoundManager._instance.mainMenuMusic);
        }        
		PlayerPrefs.SetInt (GameConstants.shouldLevelScreenActive, 0);
        // A missing key counts as on; index 0 of each sprite array is the on icon and index 1 is
        // the off icon.
        if(PlayerPrefs.GetInt(GameConstants.soundStatus,1) == 1)
        {
            sound.sprite = soundImages[0];
        }
        else
        {
            sound.sprite = soundImages[1];
        }
        if(PlayerPrefs.GetInt(GameConstants.musicStatus,1) == 1)
        {
            music.sprite = musicImages[0];
        }
        else
        {
            music.sprite = musicImages[1];
            
        }
	}

    void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= rewardOnRewardedVideo;
    }

    public void clickOnPlayButton()
	{
        ConsoliGSSUtills.hideBanner();
        SoundManager._instance.buttonSound (1);
        ConsoliGSSUtills.logScreen("Play Button Pressed");
        levelSelection.SetActive(true);
        this.transform.gameObject.SetActive(false);
		levelSelection.GetComponent<LevelManager> ().playAnimationsOfLevel ();
		SoundManager._instance.changeTrack (SoundManager._instance.levelSelectionMusic);
		shopCounter ++;
		// Every third press opens the shop dialogue: presses 1 and 2 leave the counter at 1 and 2,
		// and press 3 opens the shop and resets it to 0.
		if(shopCounter == 3)
		{
			clickOnAboutUsOrShop (shopDialogue);
			shopCounter = 0;
		}
	}

	public void clickOnSettingsButton()
	{
		SoundManager._instance.buttonSound (1);
		if(toggleSettings == false)
		{
			toggleSettings = true;
			SoundManager._instance.popUpSound (1);
			for(int i = 0 ; i < settingsButtons.transform.childCount ; i++)
			{
				settingsButtons.transform.GetChild (i).gameObject.SetActive (true);
				// Each child is activated first so its move is visible, then flies over 0.3 s to
				// the point with the same index.
				settingsButtons.transform.GetChild (i).DOMove (buttonsPosition [i].transform.position, 0.3f);
			}
		}
		else
		{
			moveButtonsBack ();
		}
	}
	public void clickOnLeaderBoardButton()
	{
	}

	public void clickOnAchievementButton()
	{
	}

	void moveButtonsBack()
	{
		SoundManager._instance.buttonSound (1);
		SoundManager._instance.popDownSound (1);
		toggleSettings = false;
		for(int i = 0 ; i < settingsButtons.transform.childCount ; i++)
		{
			// Buttons slide back to the parent's position over 0.3 s, and doOffObjects hides each
			// active one after the same 0.3 s, so it disappears when the slide ends.
			settingsButtons.transform.GetChild (i).DOMove (settingsButtons.transform.position, 0.3f);
			if(settingsButtons.transform.GetChild (i).gameObject.activeSelf == true)
			{
				StartCoroutine (doOffObjects(settingsButtons.transform.GetChild (i).gameObject));
			}
		}
	}

	public void clickOnToggleSound()
	{
		
		// Unlike the music toggle, this makes no SoundManager call; only the saved flag and the
		// icon change.
		if(PlayerPrefs.GetInt (GameConstants.soundStatus, 1) == 1)
		{
			sound.sprite = soundImages [1];
			PlayerPrefs.SetInt (GameConstants.soundStatus, 0);
        }
		else
		{
			sound.sprite = soundImages [0];
			PlayerPrefs.SetInt (GameConstants.soundStatus, 1);
		}
	}

	public void clickOnToggleMusic()
	{
		if(PlayerPrefs.GetInt (GameConstants.musicStatus, 1) == 1)
		{
            
            music.sprite = musicImages[1];
			PlayerPrefs.SetInt (GameConstants.musicStatus, 0);
            // Music stops or starts immediately, alongside the saved flag.
            SoundManager._instance.stopMusic ();
        }
		else
		{
            
            music.sprite = musicImages[0];
			PlayerPrefs.SetInt (GameConstants.musicStatus, 1);
            SoundManager._instance.playMusic ();
		}
	}

	public void clickOnAboutUsOrShop(GameObject dialogue)
	{
        SoundManager._instance.buttonSound(1);
		SoundManager._instance.popDownSound (1);
		// The parent is activated first because a child stays hidden while its parent is inactive.
		dialogue.transform.parent.gameObject.SetActive (true);
        dialogue.SetActive(true);
        // Pops up to 1.2 scale over 0.2 s, then settles back to 1 over another 0.2 s.
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => {dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);});
		moveButtonsBack ();
    }

    public void clickOnCrossOfDialogues(GameObject dialogue)
	{
		SoundManager._instance.buttonSound (1);
        SoundManager._instance.popUpSound(1);
        // The dialogue and its parent are deactivated only after both 0.2 s scale steps finish, so
        // the close animation plays out.
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
            {
                dialogue.transform.parent.gameObject.SetActive(false);
                dialogue.SetActive(false);
            }
            );
        }
        );
	}
    public void clickOnLinkButtons(string link)
    {
        SoundManager._instance.buttonSound(1);
        Application.OpenURL(link);
    }
    IEnumerator doOffObjects(GameObject button)
	{
		// Matches the 0.3 s slide started in moveButtonsBack.
		yield return new WaitForSeconds (0.3f);
		button.SetActive (false);
	}
	public void clickOnPrivacyPolicy()
	{	
		SoundManager._instance.buttonSound (1);
		dialogueConst.SetActive (true);
	}

	public void clickOnHomeButton()
	{
        // Switches to the main-menu track before scene 0 is reloaded.
        SoundManager._instance.changeTrack(SoundManager._instance.mainMenuMusic);
        SoundManager._instance.soundAudioSource.Stop();
        SoundManager._instance.buttonSound(1);
        ConsoliGSSUtills.logScreen("Home Button pressed from level Selection");
		ConsoliGSSUtills.showAd (1);
        Application.LoadLevel(0);
	}

	void  Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// The back key shows an ad and opens the exit dialogue through the same pop-in path
			// that the shop uses.
			ConsoliGSSUtills.showAd (0);
            ConsoliGSSUtills.logScreen("Exit Ad Shown");
            ConsoliGSSUtills.logScreen("Banner hide, exit dialogue shown");
			clickOnAboutUsOrShop (exitDialogue);
		}
	}
	public void clickOnMoreApp()
	{
        ConsoliGSSUtills.logScreen("Click On More App buttons");
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		moveButtonsBack ();
	}
	public void clickOnPlayOn()
	{
        clickOnCrossOfDialogues(exitDialogue);
    }
	public void clickOnQuitButton()
	{	
		SoundManager._instance.buttonSound (1);
		Application.Quit ();
	}
	public void clickOnGetFreeCoins()
	{
        // rewardOnRewardedVideo checks this tag, so a finished video grants coins only when this
        // button started it.
        GameConstants.checkForWatchVideo = "MainMenucheck";
        SoundManager._instance.buttonSound(1);
		ConsoliGSSUtills.logScreen("Watch Video button Clicked");

        Debug.Log("Reward Given after watch Video");
		ConsoliGSSUtills.showRewardedVideo ();
	}
    public void rewardOnRewardedVideo()
    {
        if (GameConstants.checkForWatchVideo == "MainMenucheck")
        {
            // Assigns 20 through the economy's coin property, then refreshes the coin display on
            // the level screen.
            ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 20;
            levelSelection.GetComponent<LevelManager>().showCoins();
            SoundManager._instance.coinsAddSound(1);
            ConsoliGSSUtills.logScreen("Coins updated in leaderboard");
        }
    }
}
