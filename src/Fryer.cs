/*
 * Runs the fryer cycle. A tap on a free, clickable fryer starts a timed batch, and when the batch
 * ends the fryer spawns a set number of fries copies and hands each one to the GameManager for
 * placement. The isWorking flag blocks a new batch until the completion callback clears it.
 * upgradeItem changes the fryer's look once a saved unlock flag is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
public class Fryer : TappingItems
{
    [Header("Managers")]
    public GameManager gameManager;

    [Header("GameObjects")]
    public GameObject fires;
    public GameObject friesClone;
    public GameObject[] thingsToOn;
    public GameObject friesInFryer;
     public GameObject timer;

    [Header("Other Variables")]
    public bool isFree;
    public bool isWorking;
    public int firesToMake;
    
    public Sprite upgradeImage;

    void Start()
    {
    }

    public void startFryer() {
        if (!isWorking)
        {
            SoundManager._instance.boilingSound(1.0f);
            isWorking = true;

            for (int i = 0; i < thingsToOn.Length; i++)
            {
                thingsToOn[i].SetActive(true);
            }

            // Resetting the fill to 0 makes each batch animate the timer from empty, even though
            // the last batch left it at 1.
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);

            timer.transform.DOScale(new Vector3(1.1f,1.1f,1.1f),0.2f).OnComplete(()=>{
                timer.transform.DOScale(new Vector3(0.9f,0.9f,0.9f),0.2f);
            });

            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,ItemsEconomy.instance.TIMER_OF_FRYER).OnComplete(()=>{
                timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0.1f).OnComplete(()=>{
                    timer.SetActive(false);
                });
            });

            // Tweening the fryer's scale to one for the same duration acts as the batch timer; its
            // completion, not the timer fill's, ends the cycle and spawns the fries.
            transform.DOScale(Vector3.one, ItemsEconomy.instance.TIMER_OF_FRYER).OnComplete(()=>{
                isWorking = false;

                for (int i = 0; i < thingsToOn.Length; i++)
                {
                    thingsToOn[i].SetActive(false);
                }
                SoundManager._instance.fryingCompleteSound(1.0f);

                // Each clone starts at the template's position with scale 0.5, and friesClone
                // keeps only the last one; with firesToMake at 0 nothing is spawned.
                for(int i = 0; i <firesToMake; i++) {
                    friesClone = Instantiate(fires,fires.transform.position,Quaternion.identity);
                    friesClone.transform.SetParent(transform);
                    friesClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    friesClone.GetComponent<Image>().SetNativeSize();
                    friesClone.SetActive(true);
                    gameManager.sendfriesOnPositions(friesClone);
                }
            });
            
        }   
    }

        public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockFriesPackets + "1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage;
            friesInFryer.GetComponent<Image>().enabled = false;

            // Only the Image is hidden, so startFryer still toggles these objects but they stay
            // invisible after the upgrade.
            for (int i = 0; i < thingsToOn.Length; i++)
            {
                if (thingsToOn[i].GetComponent<Image>() != null)
                {
                    thingsToOn[i].GetComponent<Image>().enabled = false;
                }
            }
            // Fries instantiated after this call copy the template's upgraded state.
            fires.GetComponent<Fries>().upgradeItem();
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isClickable && isFree)
        {
            if (PlayerPrefs.GetInt(GameConstants.friesToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
           
            SoundManager._instance.itemTapSound(1.0f);
            // The tap sound plays even during a running batch, because startFryer ignores the call
            // then.
            startFryer();
        }
    }
}
