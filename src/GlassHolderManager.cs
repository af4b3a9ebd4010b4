using UnityEngine;

public class GlassHolderManager : MonoBehaviour {
	[Header("Managers")]
	public GameManager gameManager;
	[Header("Scripts")]
	public GlassHolder[] glassHolders;
	/// <summary>
	/// Places the glass on table.
	/// </summary>
	/// <param name="glass">Glass.</param>
	public void placeGlassOnTable(GameObject glass)
	{
		for (int a = 0; a < glassHolders.Length; a++) {
			if (glassHolders [a].isFree && !glassHolders [a].isLocked) {
				glassHolders [a].placeGlassOnPosition (glass);
				if (PlayerPrefs.GetInt (GameConstants.glassClickedToturial, 0) == 0 && PlayerPrefs.GetInt (GameConstants.coldDrinkToturial, 0) == 1) {
					Tutorial.instance.offTutorial ();
					Tutorial.instance.MoveHandOnPositionAndClick (glassHolders [a].gameObject);
					Tutorial.instance.typeWordOnDialogueOfCharacter (gameManager.tutorialStrings [10]);
				}
				PlayerPrefs.SetInt (GameConstants.glassClickedToturial, 1);
				return;
			}
		}
		Destroy (glass);
	}

	/// <summary>
	/// Upgrades the glass holders.
	/// </summary>
	public void upgradeGlassHolders()
	{
		for (int a = 0; a < glassHolders.Length; a++) {
			glassHolders [a].upgradeItem ();
		}
		gameManager.upgradeJuicer ();
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
