/*
 * A tap serves only once meat is on the plate; when the plate tutorial flag is set, the tutorial
 * is turned off first.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SausagesPlate : Plate {

	public override  void OnPointerClick(PointerEventData eventData)
	{
		if(isMeatPlaced == true)
		{
			if(PlayerPrefs.GetInt (GameConstants.sausagesPlateToturial , 0) == 1)
			{
				Tutorial.instance.offTutorial ();
			}
			plateManager.clickedOnPlate (this.transform.gameObject);
		}
	}
}
