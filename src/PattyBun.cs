/*
 * When the saved flag for this bun's unlockedNumber is 1, sets the patty-bun price to 6 and swaps
 * in the upgraded bun sprites and raw image. Otherwise nothing changes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PattyBun : Bun
{
    void Start()
    {
    }

    void Update()
    {
    }

    public override void upgradeItem()
    {
        if(PlayerPrefs.GetInt(GameConstants.upgradePattyBurger + unlockedNumber, 0) == 1)
        {
            ItemsEconomy.instance.PRICE_OF_PATTY_BUN = 6;
            
            for (int i = 0; i < bunImages.Length; i++)
            {
                bunImages[i] = upgradedBunImage[i];
            }
            transform.GetComponent<Image>().sprite = upgradeRawImage;
        }
    }
}
