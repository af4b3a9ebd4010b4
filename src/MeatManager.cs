using UnityEngine;

public class MeatManager : MonoBehaviour {
	[Header("Manager")]
	public GameManager gameManager;
	[Header("Scripts")]
	public Meat[] meat;
	// Use this for initialization
	void Start () {
		upgradeMeat ();
	}

	/// <summary>
	/// Upgrades the meat.
	/// </summary>
	public void upgradeMeat()
	{
		for (int a = 0; a < meat.Length; a++) {
			meat [a].upgradeItem ();
		}
	}
	/// <summary>
	/// Assigns the meat to stove.
	/// </summary>
	/// <param name="item">Item.</param>
	public void assignMeatToStove(GameObject item)
	{
		gameManager.assignMeatToStove (item);
	}

	/// <summary>
	/// Places the meat inbun.
	/// </summary>
	/// <param name="meat">Meat.</param>
	public void placeMeatInbun(GameObject meat)
	{
		gameManager.placeMeatInbun (meat);
	}

	/// <summary>
	/// Determines whether this instance is bun placed the specified meat.
	/// </summary>
	/// <returns><c>true</c> if this instance is bun placed the specified meat; otherwise, <c>false</c>.</returns>
	/// <param name="meat">Meat.</param>
	public bool isBunPlaced(GameObject meat)
	{
		return gameManager.isBunPlaced (meat);
	}
	/// <summary>
	/// Playes the tutorial for patty stove.
	/// </summary>
	public void playTutorialForPattyStove(string tutrialString)
	{
		Tutorial.instance.offTutorial ();
		Tutorial.instance.MoveHandOnPositionAndClick (meat[1].gameObject);
		Tutorial.instance.typeWordOnDialogueOfCharacter (tutrialString);
	}

	/// <summary>
	/// Playes the tutorial for sausages stove.
	/// </summary>
	public void playTutorialForSausagesStove(string tutrialString)
	{
		Tutorial.instance.offTutorial ();
		Tutorial.instance.MoveHandOnPositionAndClick (meat[0].gameObject);
		Tutorial.instance.typeWordOnDialogueOfCharacter (tutrialString);
	}
	// Update is called once per frame
	void Update () {

	}
}
