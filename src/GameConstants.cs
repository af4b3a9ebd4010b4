/// <summary>
/// The PlayerPrefs keys of the game.
/// </summary>
public static class GameConstants {

	/// <summary>
	/// Each value is the same as its name, and the strings are the keys looked up in PlayerPrefs,
	/// so changing a string loses every value already saved under the old key.
	/// </summary>
	public const string adsCounter = "adsCounter";
	public const string autoOfCustomer = "autoOfCustomer";
	/// <summary>
	/// SausagesStove.upgradeItems turns auto on when this is 1, and with auto on a cooked sausage
	/// never starts burning.
	/// </summary>
	public const string autoOfStoves = "autoOfStoves";
	public const string coinsUpgraded = "coinsUpgraded";
	public const string coldDrinkToturial = "coldDrinkToturial";
	public const string dialogueCounter = "dialogueCounter";
	public const string friesClickedToturial = "friesClickedToturial";
	public const string friesToturial = "friesToturial";
	public const string glassClickedToturial = "glassClickedToturial";
	public const string keyGot = "keyGot";
	public const string keyValue = "keyValue";
	public const string levelNumber = "levelNumber";
	public const string meatPattyUpgraded = "meatPattyUpgraded";
	public const string musicStatus = "musicStatus";
	public const string pattyBunToturial = "pattyBunToturial";
	public const string pattyPlateToturial = "pattyPlateToturial";
	public const string pattyStoveToturial = "pattyStoveToturial";
	public const string pattyToturial = "pattyToturial";
	public const string pattyVegiToturial = "pattyVegiToturial";
	public const string priceOfColdDrink = "priceOfColdDrink";
	public const string priceOfFries = "priceOfFries";
	public const string priceOfHotDog = "priceOfHotDog";
	public const string priceOfHotDogSauce = "priceOfHotDogSauce";
	public const string priceOfPatty = "priceOfPatty";
	public const string priceOfPattyBun = "priceOfPattyBun";
	public const string priceOfPattyBunSauce = "priceOfPattyBunSauce";
	public const string priceOfSausages = "priceOfSausages";
	public const string priceOfVegitable = "priceOfVegitable";
	public const string sausagesBunToturial = "sausagesBunToturial";
	/// <summary>
	/// When this is 1, a tap on a hot-dog plate that holds meat turns the tutorial off.
	/// </summary>
	public const string sausagesPlateToturial = "sausagesPlateToturial";
	/// <summary>
	/// This is set to 1 when the first sausage finishes cooking; while it is 0 and
	/// sausagesBunToturial is 1, that stove shows tutorial step 7.
	/// </summary>
	public const string sausagesStoveToturial = "sausagesStoveToturial";
	public const string sausagesToturial = "sausagesToturial";
	public const string shouldLevelScreenActive = "shouldLevelScreenActive";
	public const string soundStatus = "soundStatus";
	public const string subLevels = "subLevels";
	public const string timerOfBurningPattyStove = "timerOfBurningPattyStove";
	public const string timerOfBurningSausagesStove = "timerOfBurningSausagesStove";
	public const string timerOfCookingPattyStove = "timerOfCookingPattyStove";
	public const string timerOfCookingSausagesStove = "timerOfCookingSausagesStove";
	public const string timerOfFryer = "timerOfFryer";
	public const string timerOfJuicer = "timerOfJuicer";
	public const string totalCoins = "totalCoins";
	public const string unlockFriesPackets = "unlockFriesPackets";
	public const string unlockJuiceGlasses = "unlockJuiceGlasses";
	/// <summary>
	/// unlockPlates, unlockStoves and upgradeHotDogBurger are prefixes: the item's unlockedNumber
	/// is appended, e.g. unlockStoves2 for the second hot-dog stove, and a value of 1 means bought.
	/// </summary>
	public const string unlockPlates = "unlockPlates";
	public const string unlockStoves = "unlockStoves";
	public const string upgradeClickedToturial = "upgradeClickedToturial";
	public const string upgradeHotDogBurger = "upgradeHotDogBurger";
	public const string upgradePattyBurger = "upgradePattyBurger";

	// Which screen asked for the rewarded video.
	public static string checkForWatchVideo;
}
