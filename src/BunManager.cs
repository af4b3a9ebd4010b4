/*
 * Relays bun actions: upgradeBuns upgrades every assigned Bun, clickOnBun passes clicked objects
 * to the GameManager, and each tutorial method points the hand at a fixed bun slot and shows the
 * given text.
 */
using UnityEngine;

public class BunManager : MonoBehaviour 
{
    [Header ("Manager")]
	public GameManager gameManager;

    [Header ("Scripts")]
    public Bun[] buns;

	void Start () 
	{
		
	}

	public void upgradeBuns()
	{
		for (int i = 0; i < buns.Length; i++) 
		{
			buns [i].upgradeItem ();
		}
	}

	public void clickOnBun(GameObject[] buns)
	{
		gameManager.clickOnBun (buns);
	}

	public void playTutorialForPattyBun(string tutorialString)
	{
		Tutorial.instance.offTutorial ();
		// The patty tutorial uses slot 1 and the sausages one uses slot 0, so the buns array order
		// matters.
		Tutorial.instance.MoveHandOnPositionAndClick (buns [1].gameObject);
		Tutorial.instance.typeWordOnDialogueOfCharacter (tutorialString);
	}

	public void playTutorialForSausagesBun(string tutorialString)
	{
		Tutorial.instance.offTutorial ();
		Tutorial.instance.MoveHandOnPositionAndClick (buns [0].gameObject);
		Tutorial.instance.typeWordOnDialogueOfCharacter (tutorialString);
	}
	void Update () 
	{
		
	}
}
