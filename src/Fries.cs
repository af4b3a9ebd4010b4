/*
 * Represents one fries portion. A click while it has a holder copies the current fries price into
 * the serving price and passes the object to the game manager. Serving frees the holder and
 * destroys the object. Saved flags raise the fries price to 8 on Start and swap the sprite in
 * upgradeItem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class Fries : OrderServingScript
{
    [Header("Manager")]
    public GameManager gameManager;

    [Header ("Scripts")]
    public FriesHolder friesHolder;
    public Fryer fryer;
    public Sprite upgradedImage;

    [Header ("Other Variables")]
    public int priceOfItem;
    public int unlockNumber;

    void Start()
    {
        if(PlayerPrefs.GetInt(GameConstants.unlockFriesPackets+GameConstants.coinsUpgraded,0) == 1)
        {
            ItemsEconomy.instance.PRICE_OF_FRIES = 8;
        }
    }

    public void upgradeItem()
    {
        if(PlayerPrefs.GetInt(GameConstants.unlockFriesPackets+unlockNumber.ToString(),0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradedImage;
        }
    }
    

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Only placed fries have a holder, so fries that have not been placed ignore clicks.
        if(friesHolder != null)
        {
           if(PlayerPrefs.GetInt(GameConstants.friesClickedToturial,0) == 1)
                {
                    Tutorial.instance.offTutorial();
                }
           PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_FRIES;
           gameManager.clickedOnItemForServing(this.gameObject);
        }
    }

    public override void onServingAction()
    {
         friesHolder.isFree = true;
         Destroy(this.gameObject);
    }

}
