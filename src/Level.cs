/*
 * Drives one level button on the level map: it reads saved progress from PlayerPrefs, decides how
 * the button looks, and routes taps to the level manager. playAnimations must run before a tap,
 * because it sets isOpen and subLevelNumbers, which selectLevel relies on. The first time an
 * unlocked level's key flag is seen, it adds the key to the shared key total once, guarded by a
 * per-level flag, and animates the key flying off. The current level (unlocked, with the next one
 * still locked) gets the unlock sprite and asks the manager to scroll to it. Completed levels show
 * one to three stars.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

    [Header ("Managers")]
    public LevelManager levelManager;
    [Header ("GameObjects")]
    public GameObject starParent;
    public GameObject text;
    public GameObject keyObject;
    public Transform[] keyMovePosition;

    [Header ("Variables")]
    public int levelNumber;
	public int subLevelNumbers;
    public int key;
    public int requiredKeys;
    public int stars;
    public int totalCustomers;
    public int targetCustomers;
    public float valueOfScroll;
    public bool isOpen;
    /// <summary>
    /// Counter is not read or written anywhere in this class.
    /// </summary>
    int counter = 0;

    [Header ("UI Stuff")]
    public Sprite completeLevelStone;
    public Sprite unlockLevelStone;
    public Text keyConfirmationText;
    void Start () {
        // Add the listener which will call the click function when the button is clicked
		 GetComponent<Button> ().onClick.AddListener (selectLevel);
    }

    /// <summary>
    /// Rebuilds this button's state from saved prefs, so it can be called again whenever the map is
    /// refreshed.
    /// </summary>
    public void playAnimations()
    {
        // Level 1 is always marked as unlocked.
        PlayerPrefs.SetInt(GameConstants.levelNumber+1,1);
        // Reads the sub-level progress that GameComplete saves; it defaults to 1 when nothing has
        // been stored yet.
        subLevelNumbers = PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + levelNumber.ToString(),1);
        // This has to run before the key count changes below, so a key earned in this same call
        // only affects isOpen on the next refresh.
        checkIsLevelOpen();
        text.GetComponent<Text>().color = Color.yellow;
        if(PlayerPrefs.GetInt(GameConstants.levelNumber+levelNumber,0)==1)
        {
              
            // The isAdded flag is set before the key total is incremented, so each level adds at
            // most one key across any number of refreshes.
            if(PlayerPrefs.GetInt(GameConstants.keyGot+levelNumber,0)==1 && PlayerPrefs.GetInt(GameConstants.keyGot+"isAdded of"+levelNumber,0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.keyGot+"isAdded of"+levelNumber,1);
                int keys = PlayerPrefs.GetInt(GameConstants.keyValue,0);
                keys++;
                PlayerPrefs.SetInt(GameConstants.keyValue,keys);
               
                StartCoroutine(keyAddAnimation());
            }
            
            // The key icon is hidden once the key has been counted; keyAddAnimation shows it again
            // for the fly-off.
            if(PlayerPrefs.GetInt(GameConstants.keyGot+"isAdded of"+levelNumber,0)==1)
            {
                keyObject.SetActive(false);
            }
            else{
                keyObject.SetActive(true);
               
            }
            
            
                text.SetActive(true);
                starParent.SetActive(true);
                   // If the next level is still locked, this is the level the player is on: it
                   // gets the unlock stone, and the map scrolls to it.
                   if(PlayerPrefs.GetInt(GameConstants.levelNumber+(levelNumber+1),0)!=1)
                {
                text.SetActive(true);
                text.GetComponent<Text>().color = Color.yellow;
                text.GetComponent<Outline>().effectColor = Color.black;

                    GetComponent<Image>().sprite = unlockLevelStone;
                    levelManager.changeScrollValue(this);
                }
                else{
                    // Turns the saved progress into a star count and the next sub-level to play.
                    // For example, a stored 3 enables all three stars and sets subLevelNumbers to
                    // 4, which selectLevel treats as no job left. Values outside 1 to 3 enable no
                    // stars.
                    switch (subLevelNumbers)
                    {
                        case 1 :
                                    subLevelNumbers = 2;
                                    starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                                break;
                        case 2 :
                                    subLevelNumbers = 3;
                                     starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                                    starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                                break;
                        case 3 :
                                    subLevelNumbers = 4;
                                     starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                                    starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                                    starParent.transform.GetChild(2).GetComponent<Image>().enabled = true;
                                break;
                    }
				text.SetActive(true);
                text.GetComponent<Text>().color = Color.black;
                text.GetComponent<Outline>().effectColor = Color.white;
                GetComponent<Image>().sprite = completeLevelStone;
                }
                
            	GetComponent<Button>().enabled = true;
        }
        else{
            starParent.SetActive(false);
        }
        text.GetComponent<Text>().text = levelNumber.ToString();
        if(keyConfirmationText != null)
        {
            keyConfirmationText.text = PlayerPrefs.GetInt(GameConstants.keyValue,0).ToString()+"/"+requiredKeys.ToString();
        }
    }

    /// <summary>
    /// Waits one second, then fades the key out while it moves to the first target over one second.
    /// It then hides the key and snaps it to the second target with a zero-length tween, ready for
    /// next time.
    /// </summary>
    IEnumerator keyAddAnimation()
    {
        yield return new WaitForSeconds(1);
            SoundManager._instance.itemUnlockSound(1.0f);
		keyObject.GetComponent<Animation>().Stop();
		keyObject.SetActive(true);
		keyObject.GetComponent<Image>().DOFade(0,1.0f);
		keyObject.transform.DOMove(keyMovePosition[0].position,1.0f).OnComplete(()=>{
            keyObject.SetActive(false);            
            keyObject.transform.DOMove(keyMovePosition[1].position,0.0f);        
		});
    }

    /// <summary>
    /// A locked level explains why it can't open. An open level with a sub-level up to 3 saves the
    /// selection and shows the target screen; once all three are done, it reports that no job is
    /// available.
    /// </summary>
    public void selectLevel()
    {
        SoundManager._instance.buttonSound(1.0f);
        if(isOpen)
        {
            if(subLevelNumbers <= 3)
            {
                ConsoliGSSUtills.logScreen("Level Selction ad call");
                 ConsoliGSSUtills.showAd(5);
                    // The level and sub-level are written under the bare levelNumber and subLevels
                    // keys, separate from the per-level progress keys.
                    ItemsEconomy.instance.initializeData(levelNumber,subLevelNumbers);
                    PlayerPrefs.SetInt(GameConstants.levelNumber,levelNumber);
                    PlayerPrefs.SetInt(GameConstants.subLevels,subLevelNumbers);
                    levelManager.showTargetScreen();
            }
            else{
                levelManager.showNoJobAvailableDialogue();
            }
        }
        else{
            levelManager.ShowWhyLevelCantOpen(this);
        }
    }

    /// <summary>
    /// A level is open once the saved key total reaches requiredKeys; with requiredKeys at 0, it is
    /// always open.
    /// </summary>
    void checkIsLevelOpen()
    {
        if(PlayerPrefs.GetInt(GameConstants.keyValue,0)>=requiredKeys)
        {
            isOpen = true;
        }
        else{
            isOpen = false;
        }
    }
}
