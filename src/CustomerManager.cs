// This Script is used to Manage Customers Number.

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


/// <summary>
/// Seats customers at free stay positions, routes clicked items to matching orders, and forwards
/// results to GameManager.
/// </summary>
public class CustomerManager : MonoBehaviour 
{
	// Member Variables

    [Header ("Managers")]
	public GameManager gameManager;
	public Coroutine positionCoroutine;

    [Header ("Scripst")]
	public CustomerStayPosition[] customerStayPosition; // It Gives How many places he will be able to hold
	public Customer[] customer; // It Knows all Coustomre and its position
	public List<Customer> customerOnTableList = new List<Customer>(); // Customor On Table or the one You have to Serve

	void Start ()
	{	
	}

	/// <summary>
	/// Serve The Item When player Click On Item.
	/// </summary>
	public void clickedOnItem(GameObject clickedItem)
	{
		// Customers are checked in table-list order. The first waiting customer with a matching
		// order slot gets the item, and only one slot is filled per click.
		for (int i = 0; i < customerOnTableList.Count; i++) 
		{
			if (customerOnTableList [i].isWaiting) 
			{
				for (int j = 0; j < customerOnTableList [i].orderID.Count; j++) 
				{
					if (clickedItem.GetComponent<OrderServingScript> ().idOfProduct.Equals (customerOnTableList [i].orderID [j])) 
					{
						SoundManager._instance.itemThrowSound (1f);
						// The slot is overwritten so later clicks no longer match this order.
						customerOnTableList [i].orderID [j] = "Garbage";
						serveItem (customerOnTableList [i], j, clickedItem);
						return;
					}
				}
			}
		}

		// Reached only when no waiting customer wanted the item. A Plate then counts the tap
		// instead.
		if (clickedItem.GetComponent<Plate> () != null) 
		{
			clickedItem.GetComponent<Plate> ().increaseDoubleTapCounter ();
		}
	}

	public void setTotalTimeOfCustomer(int targetLCustomerTime)
	{
		for (int i = 0; i < customer.Length; i++) 
		{
			customer [i].setTimeOfCustomer (targetLCustomerTime);
		}
	}

	// Serving Item On waiter Like Animation
	private void serveItem(Customer customer, int orderNumber,GameObject item)
	{
		// Shrink and move run in parallel over 0.2s. The reward and customer updates happen only
		// after the move completes.
		item.transform.DOScale (new Vector3 (0.5f, 0.5f, 0.5f), 0.2f);
		item.transform.DOMove (customer.orders [orderNumber].transform.position,0.2f).OnComplete(delegate {
			customer.orders [orderNumber].SetActive (false);
			SoundManager._instance.itemRecieveSound (1f);
			customer.rewardOfItems += item.GetComponent<OrderServingScript> ().priceOfServingItem;
			customer.getDishesAndSet();
			customer.gotFood ();
			item.GetComponent<OrderServingScript> ().onServingAction ();
		});
	}

	/// <summary>
	/// When Customer Has Served its Food then Send Next Customer.
	/// </summary>
	public void customerServedSendNextCustomer()
	{
		gameManager.customerSevedSendNextCustomer ();
	}

	/// <summary>
	/// When Customer Time is Outed.
	/// </summary>
	public void timeOutSendNextCustomer()
	{
		gameManager.customerTimeOutSendNext ();
	}

	// Member Called By GameManager.
	public void sendCustomerWithOrder(List<string> orderIDs,int targetedObjectNumber)
	{	
		Customer tempCustomer = null; // To Manage position in list

		for (int i = 0; i < customer.Length; i++) 
		{
			if (!customer [i].isSent) 
			{
				customer [i].isSent = true;
				tempCustomer = customer [i];
				for (int j = i; j < customer.Length - 1; j++) 
				{
					if (customer [j] != null) 
					{
						customer [j] = customer [j + 1];
					}
				}
				customer [customer.Length - 1] = tempCustomer;
				break;
			} 
		}

		// The customer is seated at the first free position. If every position is occupied, the
		// customer stays marked sent but is not added to the table list or given the order.
		if (tempCustomer != null) 
		{
			for (int i = 0; i < customerStayPosition.Length; i++) 
			{
				if (customerStayPosition [i].isOccupied == false) 
				{
					customerStayPosition [i].isOccupied = true;
					customerOnTableList.Add (tempCustomer);
					tempCustomer.customerStayPosition = customerStayPosition [i];
					tempCustomer.sendCustomerWithOrder (orderIDs,targetedObjectNumber);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Gets the and sets targetesthings with coins and players consuptions and show to player.
	/// </summary>
	/// <param name="rewardOfItems">Reward of items.</param>
	/// <param name="dishesServed">Dishes served.</param>
	/// <param name="isAngery">If set to <c>true</c> is the player Angery and happy of serveing.</param>
	public void getAndSetTargetesThing(int rewardOfItems, int dishesServed, bool isAngery)
	{
		gameManager.getAndSetTargetesThing (rewardOfItems, dishesServed, isAngery);
	}

	public void removecustomerFromList(Customer customer)
	{
		customerOnTableList.Remove (customer);
	}

	public void playTutorialForPattyBun()
	{
		gameManager.playTutorialForPattyBun ();
	}

	public void playTutorialForSausagesBun()
	{
		gameManager.playTutorialForSausagesBun ();
	}

	public void playTutorialForColdDrinkMachine()
	{
		gameManager.playTutorialForColdDrinkMachine ();
	}

	public void playTutorialForFryer()
	{
		gameManager.playTutorialForFryer ();
	}

	/// <summary>
	/// Any pending check is stopped so only the latest call's 3s wait leads to a decision.
	/// </summary>
	public void customerStayPositionIsFree()
	{
		if (positionCoroutine != null) 
		{
			StopCoroutine (positionCoroutine);
		}
		positionCoroutine = StartCoroutine(checkIfAllPositionsAreFree());
	}

	/// <summary>
	/// After 3s the game completes only if every stay position is empty and completion has not
	/// already run.
	/// </summary>
	IEnumerator checkIfAllPositionsAreFree()
	{
		bool isAnyPositionOccupied = false;
		yield return new WaitForSeconds (3f);
		for (int i = 0; i < customerStayPosition.Length; i++) 
		{
			if (customerStayPosition [i].isOccupied) 
			{
				isAnyPositionOccupied = true;	
			}
		}
		if (!isAnyPositionOccupied && !gameManager.isGameCompleted) 
		{
			gameManager.commonThingsOnGameComplete ();
		}
	}
	
	void Update () {
		
	}
}
