/*
 * Drives the upgrade dialog for the upgradeItems list. clickOnItemForUpgrade records the chosen
 * item, fills in its details, and sets okStatus to 1 when the coins cover the price or to 2 with a
 * shortfall otherwise. clickOnOkButton then closes the dialog and, depending on that status,
 * either spends the coins and upgrades the item or opens the shop. recommendOption marks
 * affordable unfinished items, and checkIsAllItemsUpgraded reports whether every item is done.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UpgradeItemsManager : MonoBehaviour
{
    [Header ("Managers")]
    public LevelManager levelManager;
    [Header ("Scripts")]
    public UpgradeItems[] upgradeItems;


    [Header ("GameObjects")]
    public GameObject unlockItemDialogue;
    public GameObject dialogueInformationPart;
    public GameObject quatityInformationPart;
    public GameObject advantageInformationPart;
    public GameObject upgradeItemForRequest;
    public GameObject shop;

    [Header ("UI Stuff")]
    public Text textOfInformation;
    public Image[] quantityImageOfDialogue;
    public Image[] advatageImageOfDialogue;
    public Image coinImageForShop;
    public Text[] textQuantityOfDialogue;
    public Text[] textAdvantageOfDialogue;

    public int totalCoins;
    public int upgradeReqCoins;
    public int moreCoinsRequired;
    public int okStatus;

    // Start is called before the first frame update
    void Start()
    {
        
    }


    /// <summary>
    /// Refreshes each item's status before reading it and stops at the first unfinished one,
    /// logging its name; an empty array yields true.
    /// </summary>
    public bool checkIsAllItemsUpgraded()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
            if(upgradeItems[i].isUpgradedComplete == false)
            {
                Debug.Log(upgradeItems[i].name);
                return false;
            }
        }
        return true;   
    }

    /// <summary>
    /// Every item is re-evaluated, and the last child of each is shown only when the coin total
    /// reaches its price and the item is not yet upgraded. For example, 100 coins marks an
    /// unfinished item priced 100 but not one priced 120.
    /// </summary>
    public void recommendOption(UpgradeItems upgradeItem)
    {

        for (int i = 0; i < upgradeItems.Length; i++)
        {
            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            if(totalCoins >= upgradeItems[i].priceOfUpgrade && upgradeItems[i].isUpgradedComplete == false)
            {
                upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount-1).gameObject.SetActive(true);
            }
            else
            {
                upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount-1).gameObject.SetActive(false);
            }
        }

    }

    public void clickOnItemForUpgrade(GameObject upgradedItem)
    {
        upgradeItemForRequest = upgradedItem;
        totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
        upgradeReqCoins = upgradedItem.GetComponent<UpgradeItems>().priceOfUpgrade;

        // Equal coins count as enough. With 30 coins and a price of 50, the else branch shows
        // "Need 20" with the shop coin icon and sets okStatus to 2.
        if(upgradeReqCoins <= totalCoins)
        {
            commonInformationForUpgradedItem();
            okStatus = 1;
        }
        else
        {
            commonInformationForUpgradedItem();
            moreCoinsRequired = upgradeReqCoins - totalCoins;
            textOfInformation.text = "Need "+moreCoinsRequired.ToString();
            dialogueInformationPart.SetActive(true);
            coinImageForShop.gameObject.SetActive(true);
            okStatus = 2;
        }

        // The parent container must be active as well or the dialog stays hidden. The pop tween
        // scales to 1.2 and then back to 1, taking 0.4 s in total.
        unlockItemDialogue.transform.parent.gameObject.SetActive(true);
        unlockItemDialogue.SetActive(true);

        unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            unlockItemDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        });
    }

    /// <summary>
    /// Hiding the container and the info parts waits until the pop tween ends, so they are cleared
    /// only after the dialog has animated.
    /// </summary>
    public void clickOnCrossButtn()
    {
        
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popDownSound(1f);

        unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            unlockItemDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
            {
                unlockItemDialogue.transform.parent.gameObject.SetActive(false);
                advantageInformationPart.SetActive(false);
                quatityInformationPart.SetActive(false);
                dialogueInformationPart.SetActive(false);
                coinImageForShop.gameObject.SetActive(false);
                
            });
        });
    }

    public void clickOnOkButton()
    {
        clickOnCrossButtn();

        // Status 1 is reset to 0 so a repeated press cannot charge twice; status 0 does nothing.
        if(okStatus == 1)
        {
            okStatus = 0;
            ItemsEconomy.instance.SUBTRACT_TOTAL_COINS_OF_GAME(upgradeReqCoins);
            levelManager.showCoins();
            // Hides the affordability marker that recommendOption shows on the item's last child.
            upgradeItemForRequest.transform.GetChild(upgradeItemForRequest.transform.childCount-1).gameObject.SetActive(false);
            upgradeItemForRequest.GetComponent<UpgradeItems>().upgradeClickedItem();
        }
        else if(okStatus == 2)
        {
            // Status 2 is left set, so another OK press opens the shop again.
            shop.transform.parent.gameObject.SetActive(true);
            shop.SetActive(true);

            shop.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                shop.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
            });
        }
    }

    /// <summary>
    /// A section is filled only when the item has sprites for it. Indexes 0 and 1 are read, so a
    /// non-empty array needs at least two entries. The sections stay active until the cross button
    /// hides them.
    /// </summary>
    public void commonInformationForUpgradedItem()
    {
        if(upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage.Length > 0)
        {
            quatityInformationPart.SetActive(true);
            quantityImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[0];
            quantityImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[1];

            textQuantityOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityFrom.ToString();
            textQuantityOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityTo.ToString();
        }

        if(upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage.Length > 0)
        {
            advantageInformationPart.SetActive(true);

            advatageImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[0];
            advatageImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[1];

            textAdvantageOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageFrom.ToString();
            textAdvantageOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageTo.ToString();
        }
    }

    /// <summary>
    /// Closes the whole upgrade screen by deactivating this object's parent.
    /// </summary>
    public void clickOnContineuButton()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popDownSound(1f);
        
        this.transform.parent.gameObject.SetActive(false);
        
    }


}
