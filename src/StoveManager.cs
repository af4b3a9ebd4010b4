/*
 * Puts raw patties and sausages on the first free, unlocked stove of their kind, in array order.
 * It destroys the item when no stove qualifies. It also upgrades every stove of both kinds in one
 * call.
 */
using UnityEngine;

public class StoveManager : MonoBehaviour
{


	#region Managers

	[Header ("Managers")]
	public GameManager gameManager;

	#endregion


	#region Scripts

	[Header ("Scripts")]
	public PattyStove[] pattyStoves;
	public SausagesStove[] sausagesStoves;

	#endregion

	#region Unity Methods

	#region Start

	void Start ()
	{
	}

	#endregion

	#endregion

	public void placeItemOnStove (GameObject item)
	{

		if (item.GetComponent <Patty> () != null) {

			// It is Patty

			for (int i = 0; i < pattyStoves.Length; i++) {

				// The item must carry a Meat component and be neither cooked nor burnt. Because of
				// that, a cooked or burnt patty never reaches a stove and ends up destroyed below.
				// The tap sound plays only when placement succeeds.
				if (pattyStoves [i].isFree && !pattyStoves[i].isLocked && !item.GetComponent <Meat> ().isCooked && !item.GetComponent <Meat> ().isBurnt) {

					SoundManager._instance.itemTapSound (1f);

					pattyStoves [i].getItem (item);
					return;

				}

			}

			// This is reached when every stove is busy or locked, or when the item is not raw.
			Destroy (item);

		} else if (item.GetComponent <Sausages> () != null) {

			// It is Sausage

			for (int i = 0; i < sausagesStoves.Length; i++) {

				if (sausagesStoves [i].isFree && !sausagesStoves[i].isLocked && !item.GetComponent <Meat> ().isCooked && !item.GetComponent <Meat> ().isBurnt) {

					SoundManager._instance.itemTapSound (1f);

					sausagesStoves [i].getItem (item);
					return;

				}

			}

			Destroy (item);

		}

	}

	public void upgradeStoves ()
	{

		for (int i = 0; i < pattyStoves.Length; i++) {

			pattyStoves [i].upgradeItems ();

		}

		for (int i = 0; i < sausagesStoves.Length; i++) {

			sausagesStoves [i].upgradeItems ();

		}

	}

}
