using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the seconds left of the level, or the customers still to come.
/// </summary>
public class TimerOrCustomer : MonoBehaviour {

	[Header("Managers")]
	public UiMAnager uiManager;

	[Header("UI Stuff")]
	public Image icon;
	public Sprite[] icons;
	public Text text;

	[Header("Other Variables")]
	public int remaining;
	public bool isTimer;

	Coroutine timerCoroutine;

	/// <summary>
	/// Icon 1 counts the seconds down, icon 0 shows the customers.
	/// </summary>
	public void setTargetIconAndText(int iconNumber, int total)
	{
		stopTime ();
		isTimer = (iconNumber == 1);
		remaining = total;
		icon.sprite = icons [iconNumber];
		text.text = remaining.ToString ();
		if(isTimer)
		{
			timerCoroutine = StartCoroutine (countDown ());
		}
	}

	public void subtractCustomer()
	{
		if(isTimer == false && remaining > 0)
		{
			remaining--;
			text.text = remaining.ToString ();
		}
	}

	public void stopTime()
	{
		if(timerCoroutine != null)
		{
			StopCoroutine (timerCoroutine);
			timerCoroutine = null;
		}
	}

	IEnumerator countDown()
	{
		while(remaining > 0)
		{
			yield return new WaitForSeconds (1);
			if(uiManager.gameManager.isGameCompleted)
			{
				yield break;
			}
			remaining--;
			text.text = remaining.ToString ();
		}
		timerCoroutine = null;
		uiManager.timeEndOfLevel ();
	}
}
