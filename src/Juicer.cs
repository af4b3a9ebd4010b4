/*
 * Runs the cold drink maker. A tap on a free, clickable juicer plays a two-frame pouring
 * animation, fills a radial timer and the template glass, then spawns copies of that glass and
 * hands each one to the GameManager for placement. isWorking blocks a new batch until the glass
 * fill's completion callback clears it. upgradeItem swaps the look, hides the pouring and template
 * visuals, and upgrades the template glass so that later copies use its sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class Juicer : TappingItems
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("GameObjects")]
    public GameObject glass;
    public GameObject glassClone;
     public GameObject timer;

    [Header("Ui Stuff")]
    public Image poringImages;
    public Sprite[] spriteOfPouring;
    public Sprite upgradeImage; // upgraded Juicer

    [Header("Other Variables")]
    public bool isFree;
    public bool isWorking;
    public int glassToMake;
    
    /// <summary>
    /// Kept so the endless pouring loop can be stopped when the glass finishes filling.
    /// </summary>
    public Coroutine fillCoutine;
    void Start()
    {

    }

    public void startJuicer()
    {
        if (!isWorking)
        {
            SoundManager._instance.pouringSound(1.0f);
            isWorking = true;
            fillCoutine = StartCoroutine(startPouring());

            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);

            timer.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.2f);
            });

            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_JUICER).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                {
                    timer.SetActive(false);
                });
            });

            // Completion is driven by the template glass's fill, not the timer's; both run for
            // TIMER_OF_JUICER.
            glass.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,ItemsEconomy.instance.TIMER_OF_JUICER).OnComplete(() =>
            {
                if(fillCoutine!= null)
                {
                    // startPouring never exits on its own, so without this stop the sprites would
                    // keep alternating.
                    StopCoroutine(fillCoutine);
                }
                poringImages.gameObject.SetActive(false);
                isWorking = false;
                SoundManager._instance.fryingCompleteSound(1.0f);

                for(int i = 0; i < glassToMake; i++)
                {
                    glassClone = Instantiate(glass, glass.transform.position, Quaternion.identity);
                    glassClone.SetActive(true);
                     glassClone.transform.SetParent(transform);
                    glassClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    glassClone.GetComponent<Image>().SetNativeSize();
                    // Lets each copy receive taps so it can be served through
                    // Glass.OnPointerClick.
                    glassClone.GetComponent<Image>().raycastTarget = true;
                    gameManager.sendGlassOnPositions(glassClone);
                }

                // The fill is reset after cloning, so the copies keep a full fill while the
                // template starts the next batch empty.
                glass.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            });
        }
    }
    public void upgradeItem()
    {
        // This checks the key with suffix 1, while Glass.upgradeItem checks its own unlockNumber,
        // so the template's sprite swap also depends on that number.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + "1", 0) == 1)
        {  
            transform.GetComponent<Image>().sprite = upgradeImage;
            poringImages.enabled = false;
            glass.SetActive(false);
            glass.transform.GetChild(0).gameObject.SetActive(false);
            glass.GetComponent<Glass>().upgradeItem();
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isClickable && isFree)
        {
            if (PlayerPrefs.GetInt(GameConstants.coldDrinkToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
           
            SoundManager._instance.itemTapSound(1.0f);
            startJuicer();
        }
    }


    IEnumerator startPouring()
    {
        poringImages.gameObject.SetActive(true);
        while (true)
        {
            // Needs at least two sprites; frames swap every 0.1 seconds, giving a 0.2 second
            // cycle.
            poringImages.sprite = spriteOfPouring[0];
            yield return new WaitForSeconds(0.1f);
          
            poringImages.sprite = spriteOfPouring[1];
            yield return new WaitForSeconds(0.1f);
        }
    }
}
