/*
 * Holds the references and timing values a stove uses, and declares virtual hooks for taking an
 * item, cooking, burning and upgrading, which do nothing here, so the behaviour comes from
 * subclasses that override them. The base class only stops the stored burn coroutine and hides the
 * smoke objects.
 */
using UnityEngine;

/// <summary>
/// A stove of the kitchen; each kind of stove cooks with its own timers.
/// </summary>
public class Stove : MonoBehaviour {

	[Header("Managers")]
	public StoveManager stoveManager;

	[Header("GameObjects")]
	public GameObject itemOnStove;
	public GameObject timer;
	public GameObject[] smoke;

	[Header("Positions")]
	public Transform positionOfItem;

	[Header("UI Stuff")]
	public Sprite[] counterImages;
	public Sprite[] counterChildImages;

	[Header("Stove Variables")]
	public bool isFree;
	public bool isLocked;
	public bool isAutoOn;
	public int unlockedNumber;
	public float timeOfStoveForCook;
	public float timeOfStoveForBurnt;
	/// <summary>
	/// The code that starts burning stores its coroutine here. stopBurnCoroutine stops it only when
	/// it is set, and it does not clear the field.
	/// </summary>
	public Coroutine burnCorutine;

	public virtual void upgradeItems()
	{
	}

	public virtual void getItem(GameObject item)
	{
	}

	public virtual void setCookingTime()
	{
	}

	public virtual void setBurningTime()
	{
	}

	public virtual void stopBurnCoroutine()
	{
		if (burnCorutine != null)
		{
			StopCoroutine(burnCorutine);
		}
	}

	public virtual void disableSmoke()
	{
		// Hides every smoke object. An empty array hides nothing.
		for(int i = 0 ; i < smoke.Length ; i++)
		{
			smoke [i].SetActive (false);
		}
	}
}
