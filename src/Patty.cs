/*
 * Sets the patty price and sprites from saved upgrade flags. upgradeItem starts from the base
 * sprites and price 5, then applies level one and then level two. setPriceOfItem copies the
 * current price onto each new clone.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Patty : Meat {

	void  Start () {
	}
	public override void upgradeItem()
	{
		ItemsEconomy.instance.PRICE_OF_PATTY = 5;
		// Copies element by element, so each source array must be at least as long as
		// imagesTransforamtion.
		for(int i = 0 ; i < imagesTransforamtion.Length ; i++)
		{
			imagesTransforamtion [i] = simpleImages[i];
		}
        transform.GetComponent<Image>().sprite = simpleRawImage;
        bunMeatImage = simpleMeatImage;

        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded+"1", 0) == 1)
		{
			ItemsEconomy.instance.PRICE_OF_PATTY = 6;
			for(int i = 0 ; i < imagesTransforamtion.Length ; i++)
			{
				imagesTransforamtion [i] = meatUpgradedImages[i];
			}
            transform.GetComponent<Image>().sprite = meatUpgradedRawImage;
            bunMeatImage = bunMeatUpgradedImage;
         }

		// Checked after level one, so when both flags are 1, level two's price of 9 and its
		// sprites are the ones kept.
		if(PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded+"2", 0) ==  1)
		{
			ItemsEconomy.instance.PRICE_OF_PATTY = 9;
			for(int i = 0 ; i < imagesTransforamtion.Length ; i++)
			{
				imagesTransforamtion [i] = burgerUpgradedImages[i];
			}
            transform.GetComponent<Image>().sprite = meatBurgerUpgradedRawImage;
            bunMeatImage = bunBurgerUpgradedImage;
        }
	}
	public override void setPriceOfItem (GameObject meat)
	{
		meat.GetComponent<Patty> ().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY;
	}
	void  Update () {
	
	}
	
}
