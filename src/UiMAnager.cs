/*
 * In-level UI controller. It opens and closes the pause and exit dialogues with a short scale
 * bounce, freezes and restores Time.timeScale around them, and forwards target, customer and timer
 * updates to TargetedScript, TimerOrCustomer and GameManager. Button and pop sounds go through
 * SoundManager._instance, so that manager must already exist when these handlers run.
 */
using UnityEngine;
using DG.Tweening;

public class UiMAnager : MonoBehaviour
{
	#region Managers

	[Header ("Managers")]
	public GameManager gameManager;

	#endregion

	#region Game Objects

	[Header ("GameObjects")]
	public GameObject pauseDialogue;
	public GameObject exitDialogue;

	#endregion

	#region Scripts

	[Header ("Scripts")]
	public TargetedScript targetedScript;
	public TimerOrCustomer timerOrCustomer;

	#endregion

	#region Unity Methods

	#region Start

	void Start ()
	{
	}

	#endregion

	public void clickOnPauseButton ()
	{

		SoundManager._instance.buttonSound (1f);
		SoundManager._instance.popUpSound (1f);

		ConsoliGSSUtills.showAd (3);

		ConsoliGSSUtills.logScreen ("Pause Button Clicked from Home Button");

		pauseDialogue.transform.parent.gameObject.SetActive (true);

		pauseDialogue.SetActive (true);

		// The dialogue grows to 1.2 in 0.2 s and settles back to 1 in another 0.2 s. timeScale is
		// set to 0 only in the final callback because these tweens run on scaled time and would
		// stall halfway if time stopped first.
		pauseDialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), .2f).OnComplete (() => 
			pauseDialogue.transform.DOScale (new Vector3 (1, 1, 1), .2f).OnComplete (() => 
				
				Time.timeScale = 0)


		);

	}

	public void clickOnContineuButton (GameObject dialogue)
	{

		SoundManager._instance.buttonSound (1f);
		SoundManager._instance.popDownSound (1f);

		// Time is restored before the closing bounce, because scaled-time tweens do not advance
		// while timeScale is 0.
		Time.timeScale = 1;

		// Kills tweens still running on the dialogue. This includes an unfinished opening bounce
		// whose callback would otherwise set timeScale back to 0 after the player pressed
		// continue.
		dialogue.transform.DOKill ();

		dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), .2f).OnComplete (() => 
			dialogue.transform.DOScale (new Vector3 (1, 1, 1), .2f).OnComplete (() => {

				dialogue.transform.parent.gameObject.SetActive (false);

				dialogue.SetActive (false);

			})


		);

	}

	public void clickOnExitButton ()
	{

		SoundManager._instance.buttonSound (1f);
		SoundManager._instance.popDownSound (1f);

		ConsoliGSSUtills.showAd (1);

		ConsoliGSSUtills.logScreen ("Home Button Clicked from Home Button");

		// timeScale carries across scene loads, so it is reset to 1 before loading build index 0.
		// Without this, a scene opened from pause would start frozen.
		Time.timeScale = 1;

		Application.LoadLevel (0);

	}

	public void setTargetIconAndTextForTarget (int iconNumber, int totalTarget)
	{

		targetedScript.setTargetIconAndText (iconNumber, totalTarget);

	}

	public void setTargetIconAndTextForCustomerOrTime (int iconNumber, int totalTarget)
	{

		timerOrCustomer.setTargetIconAndText (iconNumber, totalTarget);

	}

	public void stopTimer ()
	{

		timerOrCustomer.stopTime ();

	}

	#region Keys

	void Update ()
	{

		// Escape opens the exit dialogue with the same bounce-then-freeze sequence as pause. It is
		// ignored once gameManager reports the level completed.
		if (Input.GetKeyDown (KeyCode.Escape) && !gameManager.isGameCompleted) {

			SoundManager._instance.buttonSound (1f);
			SoundManager._instance.popUpSound (1f);

			exitDialogue.transform.parent.gameObject.SetActive (true);


			exitDialogue.SetActive (true);

			exitDialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), .2f).OnComplete (() => 
				exitDialogue.transform.DOScale (new Vector3 (1, 1, 1), .2f).OnComplete (() => 

					Time.timeScale = 0)

			);
		}

	}

	#endregion

	#endregion

	/// <summary>
	/// Reaches the same targetedScript.setTargetIconAndText call as setTargetIconAndTextForTarget,
	/// here passing the current task count.
	/// </summary>
	public void setTotalTarget (int currentTask, int targetTotal)
	{

		targetedScript.setTargetIconAndText (currentTask, targetTotal);

	}

	public void descreaseCustomerCounter ()
	{

		timerOrCustomer.subtractCustomer ();

	}

	public void timeEndOfLevel ()
	{

		gameManager.timeEndOfLevel ();

	}


	public void updateTargetedBar (int numberForUpdateBar)
	{

		targetedScript.addToTarget (numberForUpdateBar);

	}

}
