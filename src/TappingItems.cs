using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An item of the kitchen that the player taps.
/// </summary>
public class TappingItems : MonoBehaviour , IPointerClickHandler {

	[Header("Tapping Variables")]
	public bool isClickable;
	public int priceOfItem;
	public string nameOfItem;

	public virtual void OnPointerClick(PointerEventData eventData)
	{
	}
}
