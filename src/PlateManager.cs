/*
 * Routes food items clicked in the game to the first plate that can take them, scanning the patty
 * and sausage plate arrays in index order and handing the object to that plate's own placement
 * method. Most placement methods destroy the item when no plate fits. First-time steps are tracked
 * with PlayerPrefs flags, which trigger tutorial calls on the GameManager or the Tutorial
 * singleton. The GameManager is also the target for serving clicks and for tutorial playback.
 */
using UnityEngine;

public class PlateManager : MonoBehaviour
{

	
	#region Managers

	[Header ("Managers")]
	public GameManager gameManager;

	#endregion

	#region Scripts

	[Header ("Scrips")]
	public PattyPlate[] pattyPlates;
	public SausagesPlate[] sausagesPlates;

	#endregion

	#region UnityMethods

	#region Start

	void Start ()
	{
	}

	#endregion

	void Update ()
	{
	}

	public void pattyStoveTutorial ()
	{

		gameManager.playTutorialForPattyStove ();

	}

	public void sausagesStoveTutorial ()
	{

		gameManager.playTutorialForSausagesStove ();

	}

	#endregion

	public void clickedOnPlate (GameObject plateClicked)
	{

		gameManager.clickedOnItemForServing (plateClicked);

	}

	public void upgradePlates ()
	{

		for (int i = 0; i < pattyPlates.Length; i++) {

			pattyPlates [i].upgradeItems ();

		}

		for (int i = 0; i < sausagesPlates.Length; i++) {

			sausagesPlates [i].upgradeItems ();

		}

	}

	/// <summary>
	/// Answers whether the meat has somewhere to go: true when a plate of the matching kind already
	/// holds a bun but no meat. Patty is checked before Sausages, and objects with neither
	/// component give false.
	/// </summary>
	public bool isBunPlaced (GameObject meat)
	{

		if (meat.GetComponent <Patty> () != null) {

			for (int i = 0; i < pattyPlates.Length; i++) {

				if (pattyPlates [i].isBunPlaced && !pattyPlates [i].isMeatPlaced) {

					return true;

				}

			}

			return false;

		} else if (meat.GetComponent <Sausages> () != null) {


			for (int i = 0; i < sausagesPlates.Length; i++) {

				if (sausagesPlates [i].isBunPlaced && !sausagesPlates [i].isMeatPlaced) {

					return true;

				}

			}

			return false;

		} else {

			return false;
		}

	}

	/// <summary>
	/// Uses the first plate with no bun that is also unlocked. If every plate is full or locked,
	/// all buns in the array are destroyed.
	/// </summary>
	public void placePattyBun (GameObject[] buns)
	{

		for (int i = 0; i < pattyPlates.Length; i++) {

			if (pattyPlates [i].isBunPlaced == false && pattyPlates[i].isLocked == false) {

				// The stove tutorial plays only on the first patty bun, and only after the bun
				// tutorial flag is already 1. The flag is read here before it is set below;
				// reversing that order would stop it ever playing.
				if (PlayerPrefs.GetInt (GameConstants.pattyToturial, 0) == 0) {

					if (PlayerPrefs.GetInt (GameConstants.pattyBunToturial, 0) == 1) {

						pattyStoveTutorial ();

					}

				}

				PlayerPrefs.SetInt (GameConstants.pattyToturial, 1);
				pattyPlates [i].placeBun (buns);
				return;

			}

		}

		// When there are no empty plates available

		for (int i = 0; i < buns.Length; i++) {

			Destroy (buns [i]);

		}


	}

	public void placePattyOnPlate (GameObject patty)
	{

		for (int i = 0; i < pattyPlates.Length; i++) {

			// The plate must already hold a bun and no meat, which is the same test isBunPlaced
			// makes.
			if (pattyPlates [i].isMeatPlaced == false && pattyPlates [i].isBunPlaced == true) {
			
				// The flag is set before the tutorial call, so the vegetable tutorial runs once
				// per saved profile.
				if (PlayerPrefs.GetInt (GameConstants.pattyVegiToturial, 0) == 0) {

					PlayerPrefs.SetInt (GameConstants.pattyVegiToturial, 1);

					vegitableTutorial ();

				}

				pattyPlates [i].placeMeat (patty);
				return;

			}

		}
	}

	public void vegitableTutorial ()
	{

		gameManager.vegitableTutorial ();

	}

	// for sausages

	public void placeSausageBun (GameObject[] buns)
	{

		for (int i = 0; i < sausagesPlates.Length; i++) {

			// The sausage stove tutorial fires on the first sausage bun ever placed, with no other
			// flag needed.
			if (sausagesPlates [i].isBunPlaced == false && sausagesPlates[i].isLocked == false) {

				if (PlayerPrefs.GetInt (GameConstants.sausagesToturial, 0) == 0) {


					PlayerPrefs.SetInt (GameConstants.sausagesToturial, 1);

					sausagesStoveTutorial ();

				}

				sausagesPlates [i].placeBun (buns);
				return;

			}

		}

		// When there are no empty plates available

		for (int i = 0; i < buns.Length; i++) {

			Destroy (buns [i]);

		}

	}

	public void placeSausagesOnPlate (GameObject sausages)
	{

		for (int i = 0; i < sausagesPlates.Length; i++) {

			if (sausagesPlates [i].isMeatPlaced == false && sausagesPlates [i].isBunPlaced == true) {

				// Points the tutorial hand at the exact plate receiving the sausage, and shows
				// tutorial string 8. This needs the bun tutorial flag to be set first.
				if (PlayerPrefs.GetInt (GameConstants.sausagesPlateToturial, 0) == 0 && PlayerPrefs.GetInt (GameConstants.sausagesBunToturial, 0) == 1) {

					Tutorial.instance.offTutorial ();
					Tutorial.instance.MoveHandOnPositionAndClick (sausagesPlates [i].gameObject);
					Tutorial.instance.typeWordOnDialogueOfCharacter (gameManager.tutorialStrings [8]);

				}

				PlayerPrefs.SetInt (GameConstants.sausagesPlateToturial, 1);
				sausagesPlates [i].placeMeat (sausages);
				return;

			}

		}


	}

	public void placeVegiInburger (GameObject vegi)
	{

		// Onion is tested before Tomato and leaf, so only the first matching component decides.
		// Objects with none of the three are left untouched.
		if (vegi.GetComponent <Onion> () != null) {

			// It Is Onion

			for (int i = 0; i < pattyPlates.Length; i++) {


				if (pattyPlates [i].canOnionPlace ()) {

					pattyPlates [i].placeOnion (vegi);
					return;

				}

			}

			Destroy (vegi);

		} else if (vegi.GetComponent <Tomato> () != null) {

			// It is Tomato

			for (int i = 0; i < pattyPlates.Length; i++) {


				if (pattyPlates [i].canTomatoPlace ()) {

					pattyPlates [i].placeTomato (vegi);
					return;

				}

			}

			Destroy (vegi);

		} else if (vegi.GetComponent <SladLeaf> () != null) {

			// It is Salad Leaf

			for (int i = 0; i < pattyPlates.Length; i++) {


				if (pattyPlates [i].canLeafPlace ()) {

					pattyPlates [i].placeLeaf (vegi);
					return;

				}

			}

			Destroy (vegi);

		}

	}

	public void placeSauceOnPlate (GameObject sauce)
	{

		// The object must carry a Sauce component. Mayo goes only to patty plates, and any other
		// sauce goes only to sausage plates.
		if (sauce.GetComponent <Sauce> ().isMayo) {


			for (int i = 0; i < pattyPlates.Length; i++) {


				if (pattyPlates [i].canSaucePlace ()) {

					pattyPlates [i].placeSauceOnPlate (sauce);
					return;

				}

			}

			Destroy (sauce);


		} else if (!sauce.GetComponent <Sauce> ().isMayo) {

			for (int i = 0; i < sausagesPlates.Length; i++) {


				if (sausagesPlates [i].canSaucePlace ()) {

					sausagesPlates [i].placeSauceOnPlate (sauce);
					return;

				}

			}

			Destroy (sauce);
		}

	}
}
