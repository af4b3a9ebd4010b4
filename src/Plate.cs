using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A plate on which the dish is made and that is served to the customer.
/// </summary>
public class Plate : OrderServingScript {

	[Header("Managers")]
	public PlateManager plateManager;

	[Header("Positions")]
	public Transform positionOfBun;
	public Transform parentOfBurger;

	[Header("GameObjects")]
	public GameObject lastBurger;

	[Header("Plate Variables")]
	public bool isBunPlaced;
	public bool isMeatPlaced;
	public bool isSaucePlaced;
	public bool isLocked;
	public int unlockedNumber;
	public float scaleOfItem;
	public int doubleTap;
	public Coroutine doubleTapCorouitne;

	Vector3 positionOfPlate;
	Vector3 scaleOfPlate;

	void  Awake () {
		positionOfPlate = transform.localPosition;
		scaleOfPlate = transform.localScale;
	}

	/// <summary>
	/// Unlocks the plate when it has been bought.
	/// </summary>
	public void upgradeItems()
	{
		if(PlayerPrefs.GetInt (GameConstants.unlockPlates + unlockedNumber, 0) == 1)
		{
			isLocked = false;
		}
	}

	/// <summary>
	/// Places both halves of the bun; the upper one stays on top.
	/// </summary>
	/// <param name="buns">Buns.</param>
	public void placeBun(GameObject[] buns)
	{
		isBunPlaced = true;
		SoundManager._instance.itemPlacedSound (1);
		for (int i = 0; i < buns.Length; i++)
		{
			placeItem (buns [i]);
		}
		lastBurger = buns [1];
		lastBurger.transform.SetAsLastSibling ();
		scalePlate (buns [1]);
	}

	/// <summary>
	/// Takes the cooked meat from its stove and places it in the bun.
	/// </summary>
	/// <param name="meat">Meat.</param>
	public void placeMeat(GameObject meat)
	{
		isMeatPlaced = true;
		SoundManager._instance.itemPlacedSound (1);
		meat.GetComponent<Meat> ().doFreeStove ();
		placeItem (meat);
		Image meatImage = meat.GetComponent<Image> ();
		meatImage.DOKill ();
		meatImage.sprite = meat.GetComponent<Meat> ().bunMeatImage;
		meatImage.color = Color.white;
		meatImage.SetNativeSize ();
		meatImage.raycastTarget = false;
		meat.transform.GetChild (0).gameObject.SetActive (false);
		lastBurger.transform.SetAsLastSibling ();
		idOfProduct = orderNames [0];
		scalePlate (meat);
	}

	public bool canSaucePlace()
	{
		if(isSaucePlaced == false && isBunPlaced == true && isMeatPlaced == true)
		{
			return (true);
		}
		return (false);
	}

	public void placeSauceOnPlate(GameObject sauce)
	{
		isSaucePlaced = true;
		placeItem (sauce);
		lastBurger.transform.SetAsLastSibling ();
		idOfProduct = orderNames [1];
		scalePlate (sauce);
	}

	void placeItem(GameObject item)
	{
		item.transform.position = positionOfBun.position;
		item.transform.SetParent (parentOfBurger);
		item.transform.localScale = new Vector3 (scaleOfItem, scaleOfItem, scaleOfItem);
	}

	/// <summary>
	/// Adds the price of the placed item and bounces the plate.
	/// </summary>
	/// <param name="item">Item.</param>
	public void scalePlate(GameObject item)
	{
		PRICE_OF_SERVING_ITEM += item.GetComponent<TappingItems> ().priceOfItem;
		transform.DOScale (scaleOfPlate * 1.1f, 0.1f).OnComplete (() => {
			transform.DOScale (scaleOfPlate, 0.1f);
		});
	}

	public virtual void increaseDoubleTapCounter()
	{
		doubleTap ++ ;
		if(doubleTap >= 2)
		{
			onServingAction();
			doubleTap = 0;
		}
		stopDoubleTapCoroutine ();
		if(this.transform.gameObject.activeSelf == true)
		{
			doubleTapCorouitne = StartCoroutine (startDoubleTapCoroutine ());
		}
	}

	public virtual void stopDoubleTapCoroutine()
	{
		if(doubleTapCorouitne != null)
		{
			StopCoroutine (doubleTapCorouitne);
		}
	}

	IEnumerator startDoubleTapCoroutine()
	{
		yield return new WaitForSeconds (0.5f);
		doubleTap = 0;
	}

	/// <summary>
	/// Empties the plate and puts it back where it stood.
	/// </summary>
	public override void onServingAction()
	{
		transform.DOKill ();
		transform.localPosition = positionOfPlate;
		transform.localScale = scaleOfPlate;
		for (int i = parentOfBurger.childCount - 1; i >= 0; i--)
		{
			Destroy (parentOfBurger.GetChild (i).gameObject);
		}
		lastBurger = null;
		isBunPlaced = false;
		isMeatPlaced = false;
		isSaucePlaced = false;
		PRICE_OF_SERVING_ITEM = 0;
		idOfProduct = "";
	}
}
