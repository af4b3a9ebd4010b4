/*
 * Cooks a sausage in two timed stages. getItem parks the sausage on the stove and, after a short
 * bounce, starts the cook countdown, fading the raw sprite out and the cooked child in.
 * waitTillItemCooked then marks the sausage cooked, and outside level 1 with auto off it starts
 * waitTillItemBurnt, which marks it burnt. Both times are read from ItemsEconomy on each getItem,
 * and upgradeItems sets the lock state and auto from the saved keys.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SausagesStove : Stove {

	public override void upgradeItems()
	{
		if(PlayerPrefs.GetInt (GameConstants.unlockStoves+unlockedNumber, 0) == 1)
		{
			isLocked = false;
			transform.GetComponent<Image>().enabled = false;
			// The cook and burn times are shared ItemsEconomy values, so unlocking any one of
			// these stoves sets them to 3 and 15 seconds for every sausage stove.
			ItemsEconomy.instance.TIMER_OF_COOKING_SAUSAGES_STOVE = 3;
			ItemsEconomy.instance.TIMER_OF_BURNING_SAUSAGES_STOVE = 15;
		}
		// when auto option on
		if (PlayerPrefs.GetInt (GameConstants.autoOfStoves, 0) == 1)
		{
			isAutoOn = true;
		} else
		{
			isAutoOn = false;
		}
	}

	public override void getItem(GameObject item)
	{
		// The times are read per item, so a change to them applies from the next sausage placed.
		setCookingTime ();
		setBurningTime ();
		SoundManager._instance.fryingSound (1);
		isFree = false;
		itemOnStove = item;
		// This back-link lets the meat free the stove later; Plate.placeMeat calls doFreeStove on
		// it.
		itemOnStove.GetComponent<Meat>().occupiesStove = this;
		itemOnStove.transform.position = positionOfItem.position;
		itemOnStove.transform.SetParent (this.transform);
		timer.transform.SetAsLastSibling();
		timer.GetComponent<Image>().sprite = counterImages[0];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
		itemOnStove.transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.1f).OnComplete(() =>
		{
			timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
			itemOnStove.transform.DOScale(Vector3.one, 0.1f).OnComplete(() =>
			{
				timer.SetActive(true);
				timer.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.2f).OnComplete(() => { timer.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.2f); });
				itemOnStove.GetComponent<Image>().DOFade(0, timeOfStoveForCook);
				// GetChild (0) is the Cooked child, which starts transparent, so the cooked look
				// fades in over the same time as the raw one fades out.
				itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1, timeOfStoveForCook);
				StartCoroutine(waitTillItemCooked());
			}
			);
		}
		);
	}
	public override void setCookingTime()
	{
		timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_SAUSAGES_STOVE;
	}

	public override void setBurningTime()
	{
		timeOfStoveForBurnt = ItemsEconomy.instance.TIMER_OF_BURNING_SAUSAGES_STOVE;
	}

	IEnumerator waitTillItemCooked()
	{
		for(int i = 0 ; i < smoke.Length ; i++)
		{
			if(i == 0)
			{
				smoke [i].SetActive (true);
			}
			else
			{
				smoke [i].SetActive (false);
			}
		}
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
		{
			timer.SetActive(false);
		}
		);
		yield return new WaitForSeconds (timeOfStoveForCook);
		// The tutorial step shows only on the first cook and only after the bun step; the flag is
		// then set whether or not the step was shown.
		if(PlayerPrefs.GetInt (GameConstants.sausagesStoveToturial , 0) == 0 && PlayerPrefs.GetInt (GameConstants.sausagesBunToturial , 0) == 1)
		{
			Tutorial.instance.offTutorial ();
			Tutorial.instance.MoveHandOnPositionAndClick (this.transform.gameObject);
			Tutorial.instance.typeWordOnDialogueOfCharacter (stoveManager.gameManager.tutorialStrings [7]);
		}
		PlayerPrefs.SetInt (GameConstants.sausagesStoveToturial, 1);
		SoundManager._instance.fryingCompleteSound (1);
		itemOnStove.GetComponent<Meat> ().isCooked = true;
		itemOnStove.GetComponent<Animation> ().Play ();
		// On level 1 a sausage never burns.
		if(stoveManager.gameManager.levelNumber != 1)
		{
			if (isAutoOn == false)
			{
				// Stops any earlier burn countdown, so only one runs at a time.
				if (burnCorutine != null)
				{
					StopCoroutine(burnCorutine);
				}
				burnCorutine = StartCoroutine (waitTillItemBurnt ());
			}
		}
	}

	IEnumerator waitTillItemBurnt()
	{
		timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		// The timer switches to the burning sprites (index 1), and its fill restarts from 0.
		timer.GetComponent<Image>().sprite = counterImages[1];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
		timer.SetActive(true);
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForBurnt).OnComplete(() =>
		{
			timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f), 0.1f).OnComplete(() =>
			{
				timer.SetActive(false);
			}
			);
		}
		);
		yield return new WaitForSeconds (timeOfStoveForBurnt);
		for(int i = 0 ; i < smoke.Length ; i++)
		{
			if(i == 1)
			{
				smoke [i].SetActive (true);
			}
			else
			{
				smoke [i].SetActive (false);
			}
		}
		// A burnt sausage is no longer cooked, and its cooked child shows the third sprite of
		// imagesTransforamtion.
		itemOnStove.GetComponent<Meat> ().isCooked = false;
		itemOnStove.GetComponent<Meat> ().isBurnt = true;
		itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = itemOnStove.GetComponent<Meat>().imagesTransforamtion[2];
	}
}
