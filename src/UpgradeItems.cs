using UnityEngine;

/// <summary>
/// One item of the upgrade shop.
/// </summary>
public class UpgradeItems : MonoBehaviour {

	[Header("Managers")]
	public UpgradeItemsManager upgradeItemsManager;

	[Header("UI Stuff")]
	public Sprite[] quantityImage;
	public Sprite[] advantageImage;

	[Header("Other Variables")]
	public int priceOfUpgrade;
	public bool isUpgradedComplete;
	public int quantityFrom;
	public int quantityTo;
	public int advantageFrom;
	public int advantageTo;
	public string keyOfUpgrade;

	void  Start () {
		updateStatusOfUpgrade ();
		upgradeItemsManager.recommendOption (this);
	}

	public void updateStatusOfUpgrade()
	{
		isUpgradedComplete = (PlayerPrefs.GetInt (keyOfUpgrade, 0) == 1);
	}

	/// <summary>
	/// Buys the upgrade; the kitchen applies it at the start of the next level.
	/// </summary>
	public void upgradeClickedItem()
	{
		PlayerPrefs.SetInt (keyOfUpgrade, 1);
		isUpgradedComplete = true;
		SoundManager._instance.itemUnlockSound (1);
	}
}
