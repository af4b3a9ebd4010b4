/*
 * Once the hot-dog upgrade is saved for this bun's number, sets the hot-dog price to 6 and swaps
 * both half sprites and the bun's own sprite for the upgraded ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class SausagesBun : Bun
{
	public override void upgradeItem()
	{
		if(PlayerPrefs.GetInt(GameConstants.upgradeHotDogBurger + unlockedNumber, 0) == 1)
		{
			ItemsEconomy.instance.PRICE_OF_HOT_DOG = 6;

			for (int i = 0; i < bunImages.Length; i++)
			{
				bunImages[i] = upgradedBunImage[i];
			}
			transform.GetComponent<Image>().sprite = upgradeRawImage;
		}
	}
}
