/*
 * Represents one spawned cold drink that can be tapped to be served and that frees its holder slot
 * once served.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;

public class Glass : OrderServingScript
{
    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public GlassHolder glassHolder;
    public Juicer juicer;
    public Sprite upgradeImage;
    [Header("Other Variables")]
    public int unlockNumber;
    public int priceOfItem;

    void Start()
    {
        ///check or discount on coldDrink
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses, 0) == 1)
        {
            // This runs in every glass's Start, so once the saved upgrade flag is 1 the shared
            // cold drink price becomes 8.
            ItemsEconomy.instance.PRICE_OF_COLD_DRINK = 8;
        }
    }

    public void upgradeItem() {
        if(PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + unlockNumber,0) == 1) {
            transform.GetComponent<Image>().sprite = upgradeImage;
        }
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // A glass with no holder ignores taps; GlassHolder.placeGlassOnPosition sets this link.
        if(glassHolder != null)
        {
            if (PlayerPrefs.GetInt(GameConstants.glassClickedToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            // The price is read at tap time, so a discount applied earlier by Start is picked up.
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
    }

   public override void onServingAction()
    {
        // The slot is freed before the glass is destroyed so the holder can accept the next glass.
        glassHolder.isFree = true;
        Destroy(this.gameObject);
    }
    void Update()
    {
        
    }
    
}
