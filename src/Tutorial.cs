using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {

	public static Tutorial instance;

	[Header("GameObjects")]
	public GameObject hand;
	public GameObject dialogueOfCharacter;

	[Header("UI Stuff")]
	public Text textOfDialogue;

	Coroutine typingCoroutine;

	void  Awake () {
		instance = this;
	}

	/// <summary>
	/// Hides the hand and the dialogue of the character.
	/// </summary>
	public void offTutorial()
	{
		stopTyping ();
		hand.GetComponent<Animation> ().Stop ();
		hand.SetActive (false);
		dialogueOfCharacter.SetActive (false);
	}

	/// <summary>
	/// Shows the hand tapping on the object.
	/// </summary>
	/// <param name="obj">Object.</param>
	public void MoveHandOnPositionAndClick(GameObject obj)
	{
		hand.SetActive (true);
		hand.transform.position = obj.transform.position;
		hand.GetComponent<Animation> ().Play ();
	}

	/// <summary>
	/// Shows the dialogue and types the text into it.
	/// </summary>
	/// <param name="text">Text.</param>
	public void typeWordOnDialogueOfCharacter(string text)
	{
		stopTyping ();
		dialogueOfCharacter.SetActive (true);
		typingCoroutine = StartCoroutine (typeText (text));
	}

	void stopTyping()
	{
		if(typingCoroutine != null)
		{
			StopCoroutine (typingCoroutine);
			typingCoroutine = null;
		}
	}

	IEnumerator typeText(string text)
	{
		textOfDialogue.text = "";
		for(int i = 0 ; i < text.Length ; i++)
		{
			textOfDialogue.text += text [i];
			SoundManager._instance.typingSound (1);
			yield return new WaitForSeconds (0.03f);
		}
		typingCoroutine = null;
	}
}
