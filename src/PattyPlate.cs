/*
 * A plate that takes leaf, tomato and onion on top of a bun and meat that are already placed, and
 * stacks each placed item among the burger's children. Clicks are passed to the plate manager only
 * after a leaf is placed. Taps are also counted, and two taps within 0.5 s serve the plate,
 * clearing its vegetable flags before the base serving logic runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PattyPlate : Plate {

	[Header("Other Variables")]
	public bool isOnionPlaced;
	public bool isTomatoPlaced;
	public bool isLeafPlaced;

	void  Start () {
	
	}
	public override  void OnPointerClick(PointerEventData eventData)
	{
		if(isLeafPlaced == true)
		{
			if(PlayerPrefs.GetInt (GameConstants.pattyPlateToturial , 0) == 1)
			{
				Tutorial.instance.offTutorial ();
			}
			plateManager.clickedOnPlate (this.transform.gameObject);
		}
	}

	public void placeLeaf(GameObject leaf)
	{
		isLeafPlaced = true;
		commonThings (leaf);
	}
	public void placeTomato(GameObject tomato)
	{	
		isTomatoPlaced = true;
		commonThings (tomato);
	}
	public void placeOnion(GameObject onion)
	{
		isOnionPlaced = true;
		commonThings (onion);
	}

	/// <summary>
	/// A vegetable can be placed only once, and only after both the bun and the meat are on the
	/// plate; the leaf and onion checks follow the same rule.
	/// </summary>
	public bool canTomatoPlace()
	{
		if(isTomatoPlaced == false && isBunPlaced == true && isMeatPlaced == true)
		{
			return (true);
		}
		return (false);
	}

	public bool canLeafPlace()
	{
		if(isLeafPlaced == false && isBunPlaced == true && isMeatPlaced == true)
		{
			return (true);
		}
		return (false);
	}

	public bool canOnionPlace()
	{
		if(isOnionPlaced == false && isBunPlaced == true && isMeatPlaced == true)
		{
			return (true);
		}
		return (false);
	}

	void commonThings(GameObject item)
	{
		if(PlayerPrefs.GetInt (GameConstants.pattyVegiToturial , 0) == 1)
		{
			Tutorial.instance.offTutorial ();
		}
		// Moves the tutorial hand to this plate only while the plate step is unseen and the bun
		// step is done; the flag set just after makes this happen once.
		if(PlayerPrefs.GetInt (GameConstants.pattyPlateToturial , 0) == 0 && PlayerPrefs.GetInt (GameConstants.pattyBunToturial , 0) == 1)
		{
			Tutorial.instance.offTutorial ();
			Tutorial.instance.MoveHandOnPositionAndClick (this.transform.gameObject);
			Tutorial.instance.typeWordOnDialogueOfCharacter (plateManager.gameManager.tutorialStrings [4]);
		}
		PlayerPrefs.SetInt (GameConstants.pattyPlateToturial, 1);
		SoundManager._instance.itemTapSound (1);
		item.transform.position = positionOfBun.position;
		item.transform.SetParent (parentOfBurger);
		// The vegetable's own sibling index sets its layer before setParentIndex reorders the
		// stack.
		item.transform.SetSiblingIndex (item.GetComponent<Vegitables> ().siblingIndexNumber);
		setParentIndex ();
		item.transform.localScale = new Vector3 (scaleOfItem, scaleOfItem, scaleOfItem);
		scalePlate (item);
	}

	void setParentIndex()
	{
		// Moves every Sauce or Onion child to the end. i-- revisits the index that the next child
		// slides into, and n-- stops moved children from being checked again. For example, [Bun,
		// Sauce, Meat] becomes [Bun, Meat, Sauce], and then lastBurger is placed last.
		for (int i = 0, n = parentOfBurger.transform.childCount; i < n; i++) 
		{
			if (parentOfBurger.transform.GetChild(i).GetComponent<Sauce>() != null) 
			{
				parentOfBurger.transform.GetChild(i--).SetAsLastSibling();
				n--;
			}
			else if (parentOfBurger.transform.GetChild(i).GetComponent<Onion>() != null) 
			{
				parentOfBurger.transform.GetChild(i--).SetAsLastSibling();
				n--;
			}
		}
		lastBurger.transform.SetAsLastSibling ();
	}

	public override void increaseDoubleTapCounter()
	{
		doubleTap ++ ;
		if(doubleTap >= 2)
		{
			onServingAction();
			doubleTap = 0;
		}
		stopDoubleTapCoroutine ();
		// StartCoroutine cannot run on an inactive object, so the reset timer starts only while
		// the plate is shown; the previous timer is stopped first, so each tap restarts the 0.5 s
		// window.
		if(this.transform.gameObject.activeSelf == true)
		{
			doubleTapCorouitne = StartCoroutine (startDoubleTapCoroutine ());
		}
	}
	public override void stopDoubleTapCoroutine()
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
	public override void onServingAction()
	{
		isLeafPlaced = false;
		isTomatoPlaced = false;
		isOnionPlaced = false;
		base.onServingAction ();
	}
	
	void  Update () {	
	}
}
