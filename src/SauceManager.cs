/*
 * Forwards sauce clicks to the GameManager and upgrades every Sauce in the array together when
 * asked.
 */
using UnityEngine;

public class SauceManager : MonoBehaviour
{

	#region Managers

	[Header ("Managers")]
	public GameManager gameManager;

	#endregion

	#region Scripts

	[Header ("Scripts")]
	public Sauce[] sauce;

	#endregion

	#region Unity Methods

	#region Start

	void Start ()
	{

	}

	#endregion

	void Update ()
	{

	}

	#endregion

	public void upgradeSauces ()
	{

		for (int i = 0; i < sauce.Length; i++) {

			sauce [i].upgradeItem ();

		}

	}

	public void clickOnSauce (GameObject sauce)
	{

		gameManager.clickOnSauce (sauce);

	}
}
