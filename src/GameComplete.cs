/*
 * Runs the end-of-level results screen: saving progress, showing the win or fail dialogue,
 * counting up the coin total, and handling its buttons and the rewarded-video reward. The game
 * calls levelCompleted or levelFailed. Each plays a sound, fills in the texts, pops its dialogue
 * in with two chained DOTween scales, and logs the screen. On a win, the tween chain starts the
 * countTotalCoins coroutine, which ends by calling callAd. The ad and rating prompts are spaced
 * out using counters kept in PlayerPrefs. The watch buttons set a shared marker that
 * giveRewardOnVideo checks when the rewarded-video completed event fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class GameComplete : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("GameObjects")]
    public GameObject levelCompleteDialogue;
    public GameObject levelFailDialogue;

    [Header("UI Stuff")]
    public Image congradulationText;
    public Image targetImageOnLevelFail;
    public Sprite[] targetImageSprite;
    public Text[] levelText;
    public Text[] targetTextForLevelFail;
    public Text keyText;
    public Text totalCoinsText;

    [Header("Particles")]
    public ParticleSystem starsParticles;

    /// <summary>
    /// Subscribing here and unsubscribing in OnDestroy ties the static ad event's handler to this
    /// component's lifetime.
    /// </summary>
    void Start()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent += giveRewardOnVideo; // subscribe to the Completed Event
    }

    void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= giveRewardOnVideo; // unsubscribe from the Completed Event
    }

    /// <summary>
    /// Saves progress for the finished level and shows the win dialogue; only the tween callbacks
    /// run later, so the texts and prefs are set before the dialogue appears.
    /// </summary>
    public void levelCompleted()
    {
        // For level 40, no next level is unlocked and the sub-level progress is not saved.
        if (gameManager.levelNumber!=40)
        {
            // With levelNumber 5, this writes 1 under the level key plus "6", which
            // Level.playAnimations reads as level 6 unlocked.
            PlayerPrefs.SetInt(GameConstants.levelNumber + (gameManager.levelNumber + 1), 1);
            // Stores the next sub-level index (played index plus one) under the per-level
            // sub-levels key; the map uses it to choose how many stars to show.
            PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + gameManager.levelNumber.ToString(), gameManager.subLevelNumber + 1);
        }
        SoundManager._instance.stopMusic();
        SoundManager._instance.levelCompleteSound(1.0f);
        
        levelText[0].text = "Level " + gameManager.levelNumber + " - " + (gameManager.subLevelNumber + 1);
        keyText.text = gameManager.targetLKeys.ToString();
        // Overwrites the key flag for this level with the target key count; Level.playAnimations
        // counts the key only when this value is 1.
        PlayerPrefs.SetInt(GameConstants.keyGot + gameManager.levelNumber, gameManager.targetLKeys);
        levelCompleteDialogue.transform.parent.gameObject.SetActive(true);
        levelCompleteDialogue.SetActive(true);
        // Grows to 1.2 over 0.3 s, then settles back to 1 over 0.3 s; only after both steps do the
        // coin count, congratulation animation and star particles start.
        levelCompleteDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
        {

            levelCompleteDialogue.transform.DOScale(new Vector3(1, 1, 1), 0.3f).OnComplete(() =>
            {
                StartCoroutine(countTotalCoins());
                congradulationText.enabled = true;
                congradulationText.GetComponent<Animation>().Play();
                starsParticles.gameObject.SetActive(true);
            });
        });
        ConsoliGSSUtills.logScreen("Level " + gameManager.levelNumber + " - " + (gameManager.subLevelNumber + 1) + " Completed");
        // Clears the consecutive-fail counter after any completed level.
        PlayerPrefs.SetInt("LevelFailedConsegtive",0);
    }

    /// <summary>
    /// Shows the fail dialogue with the current task's progress against its target, then freezes
    /// the game.
    /// </summary>
    public void levelFailed()
    {
        SoundManager._instance.stopMusic();
        SoundManager._instance.levelFailSound(1.0f);

        levelText[1].text = "Level " + gameManager.levelNumber + " - " + (gameManager.subLevelNumber + 1);
        // currentTask indexes the sprite array directly, so the array needs a sprite for every
        // task value used.
        targetImageOnLevelFail.sprite = targetImageSprite[gameManager.currentTask];

        // Task 0 is coins, 1 is dishes served and 2 is thumbs-up; any other value leaves both
        // texts unchanged.
        if (gameManager.currentTask == 0)
        {
            targetTextForLevelFail[0].text = gameManager.currentCoins.ToString();
            targetTextForLevelFail[1].text = "/" + gameManager.targetLCoins;
        }
        else if (gameManager.currentTask == 1)
        {
            targetTextForLevelFail[0].text = gameManager.serveDishes.ToString();
            targetTextForLevelFail[1].text = "/" + gameManager.targetLDishes;
        }
        else if (gameManager.currentTask == 2)
        {
            targetTextForLevelFail[0].text = gameManager.thumbsUp.ToString();
            targetTextForLevelFail[1].text = "/" + gameManager.targetLThumbsUp;
        }


        levelFailDialogue.transform.parent.gameObject.SetActive(true);
        levelFailDialogue.SetActive(true);
        levelFailDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
        {
            levelFailDialogue.transform.DOScale(new Vector3(1, 1, 1), 0.3f).OnComplete(() =>
            {

                // Gameplay freezes only once the 0.6 s pop animation has finished; the replay,
                // home and next buttons set timeScale back to 1.
                Time.timeScale = 0;
            });
        });
        ConsoliGSSUtills.logScreen("Level " + gameManager.levelNumber + " - " + (gameManager.subLevelNumber + 1) + " failed");
    }

    /// <summary>
    /// Flashes random numbers in the coin text as a counting effect, then shows the real total.
    /// </summary>
    IEnumerator countTotalCoins()
    {
        int coins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
        // The counter starts at 1 and drops by 0.05 per pass, so the loop runs about 20 times at
        // 0.05 s intervals, roughly one second in all.
        float counter = 1;

        while (true)
        {
            SoundManager._instance.coinsCountSound(0.5f);
            // The integer form of Random.Range excludes the upper bound, so the real total only
            // appears once the loop has ended.
            int randomNumber = UnityEngine.Random.Range(0, coins);
            totalCoinsText.text = randomNumber.ToString();
            counter -= 0.05f;
            if (counter <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.05f);
        }

        totalCoinsText.text = coins.ToString();
        // An interstitial may follow each completed level, gated by the counter in callAd.
        callAd();
    }

    /// <summary>
    /// From a stored 0, the counter goes 1, then 2; the third call sees 2, opens the rating
    /// dialogue and resets to 1. After that, every second call returns true.
    /// </summary>
    public bool callRatingDialogue() {
        int value = PlayerPrefs.GetInt(GameConstants.dialogueCounter, 0);
        if(value == 2) {
            gameManager.callRateDialogue();
            value = 1;
            PlayerPrefs.SetInt(GameConstants.dialogueCounter, value);
            return true;
        }
        else {
            value++;
            PlayerPrefs.SetInt(GameConstants.dialogueCounter, value);
        }
        return false;
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so the wait does not progress while timeScale is already
    /// 0.
    /// </summary>
    IEnumerator stopGame(int wait)
    {
       yield return new WaitForSeconds(wait);
        Time.timeScale = 0;
    }

    /// <summary>
    /// The counter cycles 1, 2, then show and store 1 again. An ad therefore first appears on the
    /// third call and then on every second call.
    /// </summary>
    public void callAd()
    {
        int value = PlayerPrefs.GetInt(GameConstants.adsCounter, 0);
        if (value == 2)
        {
            ConsoliGSSUtills.logScreen("GamePlay Ad Shown");
            ConsoliGSSUtills.showAd(2);
            value = 0;
        }
        value++;
        PlayerPrefs.SetInt(GameConstants.adsCounter, value);
    }

    public void clickOnReplay()
    {
        // The scene must run at normal speed again before loading, because levelFailed sets
        // timeScale to 0.
        Time.timeScale = 1;
        commonThings("Replay Button Clicked From Game Complete");
        // Replay reloads scene index 1, while home and next load index 0 with the level-screen
        // flag set.
        Application.LoadLevel(1);
    }

    public void clickOnHome()
    {
        Time.timeScale = 1;
        commonThings("Map Button Clicked From Game Complete");
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive,1);
        Application.LoadLevel(0);
    }

    public void clickOnNext()
    {
        Time.timeScale = 1;
        commonThings("Next Button Clicked From Game Complete");
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive,1);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// The marker tells giveRewardOnVideo that the video was requested from this dialogue; the
    /// skip-level button below sets the same marker, so both get the same reward.
    /// </summary>
    public void clickOnWatch()
    {
        GameConstants.checkForWatchVideo = "GameComplete";
        ConsoliGSSUtills.logScreen("Rewarded Video Button Pressed from Game Complete Dialogue");
        SoundManager._instance.buttonSound(1.0f);
        ConsoliGSSUtills.showRewardedVideo();
    }

    public void calickOnSkipLevelWatchVedio()
    {
        ConsoliGSSUtills.logScreen("Level Skiped WatchVideo Button Clicked");
        SoundManager._instance.buttonSound(1.0f);
        GameConstants.checkForWatchVideo = "GameComplete";
        ConsoliGSSUtills.showRewardedVideo();
    }


    public void commonThings(string text)
    {
        Time.timeScale = 1;
        SoundManager._instance.buttonSound(1.0f);
        ConsoliGSSUtills.logScreen(text);
    }

    /// <summary>
    /// Runs on every completed rewarded video, but acts only when the marker matches. It assigns 20
    /// through the economy's coin property and displays whatever that property then returns.
    /// </summary>
    public void giveRewardOnVideo()
    {
        Debug.Log("In Game Complete giveRewardOnVideo");
        if(GameConstants.checkForWatchVideo == "GameComplete") {
            Debug.Log("In Game Complete Watch Video");
            ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 20;
             totalCoinsText.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();
            SoundManager._instance.coinsCountSound(1.0f);
            ConsoliGSSUtills.logScreen("Coins updated in leaderboard");
        }           
    }      
}
