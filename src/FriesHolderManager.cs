// It Manages the position of fries so that in tables there is no clash.

using UnityEngine;

public class FriesHolderManager : MonoBehaviour 
{
    [Header("Managers")]
	public GameManager gameManager;

    [Header ("Scripts")]
	public FriesHolder[] friesHolders; // Fries Holder Scripts Array

	public void placeFriessOnTable(GameObject fries)
	{
		for (int i = 0; i < friesHolders.Length; i++) 
		{
			if (friesHolders [i].isFree && !friesHolders [i].isLocked) 
			{
				friesHolders [i].placeFriesOnPosition (fries);
				if (PlayerPrefs.GetInt (GameConstants.friesClickedToturial, 0) == 0 && PlayerPrefs.GetInt (GameConstants.friesToturial, 0) == 1) 
				{
					Tutorial.instance.offTutorial ();
					Tutorial.instance.MoveHandOnPositionAndClick (friesHolders[i].gameObject);
					Tutorial.instance.typeWordOnDialogueOfCharacter (gameManager.tutorialStrings [12]);
				}
				PlayerPrefs.SetInt (GameConstants.friesClickedToturial, 1);
				return;
			}
		}
		Destroy (fries);
	}

	/// <summary>
	/// Upgrade the Fries Holder after the level if Reached the Target.
	/// </summary>
	public void upgradeFriesHolder()
	{
		for (int i = 0; i < friesHolders.Length; i++) 
		{
			friesHolders [i].upgradeItem ();
		}
		gameManager.upgradeFryer ();
	}
}
