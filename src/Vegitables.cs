using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A vegitable that the player taps to put a slice of it in the burger.
/// </summary>
public class Vegitables : TappingItems {

	[Header("Managers")]
	public VegitableManager vegitableManager;

	[Header("Other Variables")]
	public int siblingIndexNumber;

	public virtual void upgradeItem()
	{
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if(isClickable)
		{
			GameObject itemClone = Instantiate (this.gameObject, transform.position, Quaternion.identity);
			itemClone.GetComponent<Vegitables> ().isClickable = false;
			itemClone.GetComponent<Vegitables> ().priceOfItem = ItemsEconomy.instance.PRICE_OF_VEGITABLE;
			itemClone.GetComponent<Image> ().raycastTarget = false;
			vegitableManager.clickeOnVegitable (itemClone);
		}
	}
}
