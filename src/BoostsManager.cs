// This Script is used On UI for Boosts Manager.
// It shows all Boosts Which we can buy foe the Item Upgrade.

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Drives the boost purchase dialog. okStatus decides what OK does: 1 buys the boost, 2 opens the
/// shop, and 0 does nothing.
/// </summary>
public class BoostsManager : MonoBehaviour 
{
    [Header ("Managers")]
	public LevelManager levelManager;

    [Header ("Scripts")]
	public Boosts[] boosts; // Array of Boosts Scripts

	[Header ("GameObjects")]
	public GameObject bootsDialogue; // Dialog to buy items by boosts
	public GameObject dialogueInformationPart;
	public GameObject dialogueInformation; // Information About the status of player tha is player coins and not coins
	public GameObject shop;
	public GameObject boostedItem;

    [Header ("UI")]
	public Text textForStatment;
	public Text textOfInformation;
	public Text informationOfunlockItem;
	public Image coinImageForShop;
	public Text priceText;

    [Header ("Other Variables")]
	public int totalCoins;
	public int boostsReqCoins;
	public int moreCoinsRequired;
	public int okStatus;

	// Function Called When Click On Any Boots
	public void clickOnBoosts(GameObject boostItem)
	{
		boostedItem = boostItem;
		// Read fresh from PlayerPrefs on every click, so the comparison below uses the saved
		// balance.
		totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME; // Total Coins which player has on his game
		boostsReqCoins = boostItem.GetComponent<Boosts> ().priceOfBoost; // Boost Coins Which User Need till then Player Have to pay for Boosts
		priceText.text = "in "+boostItem.GetComponent<Boosts>().priceOfBoost.ToString()+ " coins";

		// An exact match counts as affordable. For example, a price of 50 with 50 coins gives
		// okStatus 1.
		if (boostsReqCoins <= totalCoins) // If User Have Sufficient Coins
		{
			okStatus = 1; // It Means if User Pressed Ok Button it mean Player wants to boost the items
			priceText.gameObject.SetActive (true);
		} 
		else // If User Dont Have enough Coins
		{
			textForStatment.text = boostItem.GetComponent<Boosts> ().textForStatemt; // Statement To show User that he does not have enough money
			// Shortfall shown to the player. For example, a price of 80 with 50 coins gives "Need
			// 30".
			moreCoinsRequired = boostsReqCoins - totalCoins; // This will tell the player how many coins is reqired to buy Boosts
			textOfInformation.text = "Need "+moreCoinsRequired.ToString(); // Sowo player need coins of this amount
			coinImageForShop.gameObject.SetActive (true);
			okStatus = 2; // when this reaches player will go to store
		}

		dialogueInformationPart.SetActive (true);
		// The statement text is set here for both the affordable and the unaffordable case.
		textForStatment.text = boostItem.GetComponent<Boosts> ().textForStatemt;

		// The parent is activated too, because a child stays hidden while its parent is inactive.
		bootsDialogue.transform.parent.gameObject.SetActive(true);
		bootsDialogue.SetActive (true);
		// Pop effect: the dialog scales to 1.2 over 0.2s and then back to 1 over 0.2s, about 0.4s
		// in total.
		bootsDialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (delegate {
			bootsDialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f);
		});
	}

	/// <summary>
	/// The dialog hides only after both tweens finish. The coin image and price text are reset so
	/// the next open starts with both hidden.
	/// </summary>
	public void clickOnCrossButtn()
	{
		SoundManager._instance.buttonSound (1f);
		SoundManager._instance.popDownSound (1f);
		bootsDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.2f).OnComplete(delegate{
			bootsDialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).OnComplete (delegate {
				bootsDialogue.SetActive (false);
				dialogueInformationPart.SetActive (false);
				coinImageForShop.gameObject.SetActive(false);
				priceText.gameObject.SetActive (false);

			});
		});	
	}

	public void showInformation(string unlockReqString)
	{
		informationOfunlockItem.text = unlockReqString;
		dialogueInformation.transform.parent.gameObject.SetActive (true);
		dialogueInformation.SetActive (true);
		dialogueInformation.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (delegate {
			dialogueInformation.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f);
		});
	}

	/// <summary>
	/// Closing starts first, but the purchase or shop opening runs at once while the close tween
	/// plays. The price charged is the one captured when the dialog opened.
	/// </summary>
	public void clickOnOkButton()
	{
		clickOnCrossButtn ();
		if (okStatus == 1) 
		{
			// Reset before charging so a second OK press without reopening the dialog does not
			// charge again.
			okStatus = 0;
			ItemsEconomy.instance.SUBTRACT_TOTAL_COINS_OF_GAME (boostsReqCoins);
			// Refresh the on-screen coin count after the balance in PlayerPrefs changes.
			levelManager.showCoins ();
			boostedItem.GetComponent<Boosts> ().boostItem();
		} 
		else if (okStatus == 2)
		{
			shop.transform.parent.gameObject.SetActive (true);
			shop.SetActive(true);
			shop.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (delegate {
				shop.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f);
			});
		}
	}
	
}
