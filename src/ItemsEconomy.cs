//  Prices of Different Items on Boost store.

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Singleton that loads level targets and customer orders from a bundled JSON resource, and exposes
/// prices, timers and the coin balance through properties backed by PlayerPrefs.
/// </summary>
public class ItemsEconomy : MonoBehaviour
{
        // Member Variables
	public static ItemsEconomy instance;
	/// <summary>
	/// These price and timer fields act as inspector defaults; each matching upper-case property
	/// reads its PlayerPrefs key first and falls back to the field only while no value has been
	/// stored.
	/// </summary>
	public int priceOfPattyBun;
	public int priceOfPatty;
	public int priceOfVegitable;
	public int priceOfPattyBunSauce;
	public int priceOfHotDog;
	public int priceOfSausage;
	public int priceOfHotDogSauce;
	public int priceOfColdDrink;
	public int priceOfFries;
	public int timerOfCookingPattyStove;
	public int timerOfCookingSausagesStove;
	public int timerOfBurningPattyStove;
	public int timerOfBurningSausagesStove;
	public int timerOfJuicer;
	public int timerOfFryer;
	/// <summary>
	/// The coin setter and SUBTRACT_TOTAL_COINS_OF_GAME use this as a scratch copy; reading the
	/// balance goes through PlayerPrefs, not through this field.
	/// </summary>
	public int totalCoinsOfGame;

    [Header ("Json Part")]
	public string readerJsonData;
	public JsonData orderData;
    
    [Header("Level Information")]
	public int levelNumber;
	public int subLevelNumber;
	public int targetTime;
	public int targetDishes;
	public int targetThumbsUp;
	public int targetCoins;
	public int targetKeys;
	public int targetCustomerTime;
	public int totalCustomerOfLevel;
	/// <summary>
	/// One inner list per customer of the current sub level, holding that customer's order ids in
	/// the order "Order 1", "Order 2" and so on.
	/// </summary>
	public List<List<string>> levelDataList = new List<List<string>>();

	/// <summary>
	/// orderData stays null until this runs, so initializeData can only work once Start has parsed
	/// the "GameData" text asset.
	/// </summary>
	void Start()
	{
		TextAsset jsonFile = (TextAsset)Resources.Load ("GameData", typeof(TextAsset));
		readerJsonData = jsonFile.text;
		orderData = JsonMapper.ToObject (readerJsonData);
	}

	public void initializeData(int levelNumberFromLevel,int subLevelNumberFromLevel)
	{
		// Cleared first so that loading a second level replaces the previous customers instead of
		// appending to them.
		levelDataList.Clear ();

		levelNumber = levelNumberFromLevel;
		// The caller passes a 1-based sub level and the JSON array is 0-based, while the level
		// number is used as given: initializeData(2, 3) reads orderData[0][2][2][0].
		subLevelNumber = subLevelNumberFromLevel - 1;

		// Every target comes from the first object of the sub level entry, and each cast expects
		// an integer value under that exact key.
		targetTime = (int)orderData [0] [levelNumber] [subLevelNumber] [0] ["Time"];
		targetDishes = (int)orderData [0] [levelNumber] [subLevelNumber] [0] ["Dishes"];
		targetThumbsUp = (int)orderData [0] [levelNumber] [subLevelNumber] [0] ["Thumbs Up"];
		targetCoins = (int)orderData [0] [levelNumber] [subLevelNumber] [0] ["Coins"];
		targetKeys = (int)orderData [0] [levelNumber] [subLevelNumber] [0] ["Key"];
		targetCustomerTime = (int)orderData [0] [levelNumber] [subLevelNumber] [0] ["Customer Time"];

		// The inner count is the number of keys in a customer object, and lookups use "Order 1" to
		// "Order n", so a customer with two keys must name them exactly "Order 1" and "Order 2".
		for (int i = 0; i < orderData [0] [levelNumber] [subLevelNumber] [0] ["Customers"].Count; i++) 
		{
			List<string> tempItemId = new List<string> ();
			for (int j = 0; j < orderData [0] [levelNumber] [subLevelNumber] [0] ["Customers"][i].Count; j++) 
			{
				tempItemId.Add ((string)orderData [0] [levelNumber] [subLevelNumber] [0] ["Customers"][i] ["Order "+(j+1)]);
			}
			levelDataList.Add (tempItemId);
		}
		// The customer total is simply how many customer entries the JSON lists for this sub
		// level.
		totalCustomerOfLevel = levelDataList.Count;

	}

	//Using Singleton Pattern to Access this Instance On All Other instances.

	void Awake()
	{
		// The first instance becomes the shared one and persists across scene loads; any later
		// instance destroys its own object.
		if (instance == null) 
		{
			instance = this;
		}
		else 
		{
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Each property below follows the same pattern: the setter writes both the field and
	/// PlayerPrefs, so later reads return the new value even across sessions.
	/// </summary>
	public int PRICE_OF_PATTY_BUN
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfPattyBun, priceOfPattyBun);
		}
		set
		{
			priceOfPattyBun = value;
			PlayerPrefs.SetInt (GameConstants.priceOfPattyBun, value);
		}
	}

	public int PRICE_OF_VEGITABLE
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfVegitable, priceOfVegitable);
		}
		set
		{
			priceOfVegitable = value;
			PlayerPrefs.SetInt (GameConstants.priceOfVegitable, value);
		}
	}

	public int PRICE_OF_PATTY_BUN_SAUCE
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfPattyBunSauce, priceOfPattyBunSauce);
		}
		set
		{
			priceOfPattyBunSauce = value;
			PlayerPrefs.SetInt (GameConstants.priceOfPattyBunSauce, value);
		}
	}

	public int PRICE_OF_HOT_DOG
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfHotDog, priceOfHotDog);
		}
		set
		{
			priceOfHotDog = value;
			PlayerPrefs.SetInt (GameConstants.priceOfHotDog, value);
		}
	}

	public int PRICE_OF_HOT_DOG_SAUCE
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfHotDogSauce, priceOfHotDogSauce);
		}
		set
		{
			priceOfHotDogSauce = value;
			PlayerPrefs.SetInt (GameConstants.priceOfHotDogSauce, value);
		}
	}

	public int PRICE_OF_COLD_DRINK
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfColdDrink, priceOfColdDrink);
		}
		set
		{
			priceOfColdDrink = value;
			PlayerPrefs.SetInt (GameConstants.priceOfColdDrink, value);
		}
	}

	public int PRICE_OF_FRIES
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfFries, priceOfFries);
		}
		set
		{
			priceOfFries = value;
			PlayerPrefs.SetInt (GameConstants.priceOfFries, value);
		}
	}

	public int PRICE_OF_PATTY
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfPatty, priceOfPatty);
		}
		set
		{
			priceOfPatty = value;
			PlayerPrefs.SetInt (GameConstants.priceOfPatty, value);
		}
	}

	public int PRICE_OF_SAUSAGES
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.priceOfSausages, priceOfSausage);
		}
		set
		{
			priceOfSausage = value;
			PlayerPrefs.SetInt (GameConstants.priceOfSausages, value);
		}
	}

	public int TIMER_OF_COOKING_PATTY_STOVE
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.timerOfCookingPattyStove,timerOfCookingPattyStove);
		}
		set
		{
			timerOfCookingPattyStove = value;
			PlayerPrefs.SetInt (GameConstants.timerOfCookingPattyStove, value);
		}
	}

	public int TIMER_OF_BURNING_PATTY_STOVE
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.timerOfBurningPattyStove,timerOfBurningPattyStove);
		}
		set
		{
			timerOfBurningPattyStove = value;
			PlayerPrefs.SetInt (GameConstants.timerOfBurningPattyStove, value);
		}
	}

	public int TIMER_OF_COOKING_SAUSAGES_STOVE
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.timerOfCookingSausagesStove,timerOfCookingSausagesStove);
		}
		set
		{
			timerOfCookingSausagesStove = value;
			PlayerPrefs.SetInt (GameConstants.timerOfCookingSausagesStove, value);
		}
	}

	public int TIMER_OF_BURNING_SAUSAGES_STOVE
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.timerOfBurningSausagesStove,timerOfBurningSausagesStove);
		}
		set
		{
			timerOfBurningSausagesStove = value;
			PlayerPrefs.SetInt (GameConstants.timerOfBurningSausagesStove, value);
		}
	}

	public int TIMER_OF_JUICER
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.timerOfJuicer,timerOfJuicer);
		}
		set
		{
			timerOfJuicer = value;
			PlayerPrefs.SetInt (GameConstants.timerOfJuicer, value);
		}
	}

	public int TIMER_OF_FRYER
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.timerOfFryer,timerOfFryer);
		}
		set
		{
			timerOfFryer = value;
			PlayerPrefs.SetInt (GameConstants.timerOfFryer, value);
		}
	}

	/// <summary>
	/// The getter defaults to 0 when nothing is stored. The setter adds to the stored balance
	/// rather than replacing it: with 100 stored, assigning 30 leaves 130.
	/// </summary>
	public int SET_GET_TOTAL_COINS_OF_GAME
	{
		get
		{
			return PlayerPrefs.GetInt (GameConstants.totalCoins,0);
		}
		set
		{
			totalCoinsOfGame = PlayerPrefs.GetInt (GameConstants.totalCoins,0);
			totalCoinsOfGame = totalCoinsOfGame+ value;
			PlayerPrefs.SetInt (GameConstants.totalCoins, totalCoinsOfGame);
		}
	}

	/// <summary>
	/// There is no lower bound here, so 50 stored minus 80 is saved as -30; the boost dialog calls
	/// this only after checking that the price does not exceed the balance.
	/// </summary>
	public void SUBTRACT_TOTAL_COINS_OF_GAME(int coins)
	{
		totalCoinsOfGame = PlayerPrefs.GetInt (GameConstants.totalCoins,0);
		totalCoinsOfGame = totalCoinsOfGame - coins;
		PlayerPrefs.SetInt (GameConstants.totalCoins, totalCoinsOfGame);
	}


}
