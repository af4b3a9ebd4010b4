/*
 * Gives the passed object's Sausages component the sausage price from ItemsEconomy.
 */
using UnityEngine;

public class Sausages : Meat {

	public override void setPriceOfItem (GameObject meat)
	{
		meat.GetComponent<Sausages> ().priceOfItem = ItemsEconomy.instance.PRICE_OF_SAUSAGES;
	}
}
