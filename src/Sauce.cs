/*
 * Tapping a clickable bottle clones it in place, prices the clone at the mayo price or at the
 * hot-dog sauce price, and hands it to SauceManager.clickOnSauce; the bottle itself stays where it
 * is.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A sauce bottle: mayo for the patty burgers, else ketchup for the hot dogs.
/// </summary>
public class Sauce : TappingItems {

	[Header("Managers")]
	public SauceManager sauceManager;

	[Header("Other Variables")]
	public bool isMayo;

	public void upgradeItem()
	{
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if(isClickable)
		{
			SoundManager._instance.saucePouringSound (1);
			GameObject sauceClone = Instantiate (this.gameObject, transform.position, Quaternion.identity);
			// The copy is not clickable, so a tap on it does nothing.
			sauceClone.GetComponent<Sauce> ().isClickable = false;
			if(isMayo)
			{
				sauceClone.GetComponent<Sauce> ().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY_BUN_SAUCE;
			}
			else
			{
				sauceClone.GetComponent<Sauce> ().priceOfItem = ItemsEconomy.instance.PRICE_OF_HOT_DOG_SAUCE;
			}
			sauceClone.GetComponent<Image> ().raycastTarget = false;
			sauceManager.clickOnSauce (sauceClone);
		}
	}
}
