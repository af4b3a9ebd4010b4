/*
 * Base for clickable serving items. It holds a product id, a list of order names and a price that
 * PRICE_OF_SERVING_ITEM reads and writes. The click and serve hooks are empty virtual methods.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OrderServingScript : MonoBehaviour , IPointerClickHandler {

	public string idOfProduct;
	public int priceOfServingItem;
	public List<string >orderNames = new List<string>();

	public int PRICE_OF_SERVING_ITEM
	{
		set
		{
			priceOfServingItem = value;
		}
		get
		{
			return priceOfServingItem;
		}
	}

	public virtual void OnPointerClick(PointerEventData eventData)
	{

	}
	public virtual void onServingAction()
	{
	}
}
