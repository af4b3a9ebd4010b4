using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The kitchen (scene 1) reached from the menu: cooking, serving, the level end and the rules they rest on.
/// </summary>
public class KitchenTests : GameTest
{
	// Saved progress: Open + n = 1 opens level n, Done + n = k says k of its sub-levels are done.
	const string Open = GameConstants.levelNumber, Done = GameConstants.levelNumber + GameConstants.subLevels;

	/// <summary>
	/// Only active objects count, so pieces that were dropped, served or thrown away and are now
	/// inactive are left out.
	/// </summary>
	static int Count (string name) => Engine.Objects.Count (obj => obj.name == name && obj.activeInHierarchy);

	/// <summary>
	/// Only the x coordinate is compared, because customers are checked by which place they stand
	/// at along the counter.
	/// </summary>
	static float X (string name) => Find (name).transform.position.x;

	// Buns and raw patties on the free plates and stoves, cooked, then in the buns with a leaf each.
	static void Burgers (int count)
	{
		for (int i = 0; i < count; i++) {
			Tap ("PattyBun", "Patty");
		}
		// Five and a half seconds cooks every patty. That is far short of the 26 seconds after
		// which a patty left on a level-2 stove is burnt.
		Wait (5.5f);
		// Stoves are numbered from 1 and fill in order, so stove i holds the i-th patty. Each
		// burger gets its leaf before the next patty moves.
		for (int i = 1; i <= count; i++) {
			Tap ("PattyStove " + i + "/Patty(Clone)", "Leaf");
		}
	}

	// The three customers of a level-1 shift each get a burger as they come, and the shift ends.
	static void ServeThreeBurgers ()
	{
		// Plate 1 is served at once, which frees it for the third burger. Plate 2 waits for the
		// second customer, and plate 1 serves the third.
		Burgers (2);
		Tap ("PattyPlate 1");
		Wait (0.3f);
		Burgers (1);
		Tap ("PattyPlate 2");
		Wait (7);
		Tap ("PattyPlate 1");
		// The last wait lets the final customer leave so that the level end is reached.
		Wait (6);
	}

	// The tutorial hand points at that object and the chef has typed the help text.
	static void HandAt (string name, string text)
	{
		// The two seconds give the hand time to move and the chef time to type. The position must
		// then match exactly.
		Wait (2);
		Assert.Equal (Find (name).transform.position, Find ("Tutorial/Hand").transform.position);
		Assert.Equal (text, TextOf ("Tutorial/Chef/HelpText"));
	}

	// The level's targets, the customer counter and the gameplay music, then the first customer.
	[Fact]
	public void LevelStartShowsTargetsPlaysMusicAndSendsCustomers ()
	{
		Start ((Open + 2, 1));
		PlayLevel (2);
		Assert.Equal ("0/15", TextOf ("TargetText"));
		Assert.Equal ("Target 0", SpriteOf ("TargetIcon"));
		Assert.Equal (0, Get<Image> ("TargetBar").fillAmount);
		// On a level with no timer this counter shows the customers still to come: 3 before any
		// arrives, 2 once the first is sent.
		Assert.Equal ("3", TextOf ("TimerText"));
		Assert.Equal ("TimerOrCustomer 0", SpriteOf ("TimerIcon"));
		AudioSource music = SoundManager._instance.musicAudioSource;
		Assert.True (music.isPlaying);
		Assert.Equal ("gamePlayMusic 0", music.clip.name);
		// The first customer arrives only after a delay, so none is there yet.
		Assert.False (Shown ("Customer 1"));
		Wait (3.5f);
		Assert.Equal ("2", TextOf ("TimerText"));
		Assert.True (Shown ("Customer 1"));
	}

	// A customer walks to a free place, orders (upgraded picture), grows angry at half its patience, leaves, and the next comes.
	[Fact]
	public void CustomerOrdersGrowsAngryLeavesAndNextComes ()
	{
		Start ((GameConstants.upgradePattyBurger + "1", 1));
		PlayLevel (1);
		Wait (5.6f);
		// Compared to one decimal place, so the customer counts as standing at place 1 even with
		// small float drift.
		Assert.Equal (X ("Place 1"), X ("Customer 1"), 1);
		Assert.Equal ("Upgrade Images/A1", SpriteOf ("Customer 1/OrderBox/Order 1"));
		Wait (15);
		// The band allows for frame timing. Some patience is gone, but the face is still calm.
		Assert.InRange (Get<Image> ("Customer 1/Patience/PatienceBar").fillAmount, 0.6f, 0.8f);
		Assert.Equal ("Face 1 0", SpriteOf ("Customer 1/Body/Face 1"));
		Wait (16);
		Assert.Equal ("Face 1 2", SpriteOf ("Customer 1/Body/Face 1"));
		// Unserved, the customer walks out once its patience runs out.
		Wait (32);
		Assert.False (Shown ("Customer 1"));
		Assert.Equal ("1", TextOf ("TimerText"));
		Wait (2.5f);
		Assert.Equal (X ("Place 1"), X ("Customer 2"), 1);
		Assert.True (Shown ("Customer 2/OrderBox/Order 1"));
	}

	// Bun, patty cooked on the stove, leaf, tomato, onion and mayo make the A2 the first customer of level 7 pays for.
	[Fact]
	public void PattyBurgerWithVegetablesAndMayoIsServed ()
	{
		// The key count lets level 7 be entered, because later levels need keys.
		Start ((Open + 7, 1), (GameConstants.keyValue, 4));
		PlayLevel (7);
		Tap ("PattyBun", "Patty");
		Wait (6);
		Tap ("PattyStove 1/Patty(Clone)", "Leaf", "Tomato", "Onion", "Mayo");
		Assert.Equal (7, Find ("PattyPlate 1/Burger").transform.childCount);
		Tap ("PattyPlate 1");
		Wait (1);
		// On level 7 the target counts coins. The A2 pays 15, so the target text and the saved
		// total both read 15.
		Assert.Equal ("15/16", TextOf ("TargetText"));
		Assert.Equal (15, Pref (GameConstants.totalCoins));
		Assert.Equal (0, Find ("PattyPlate 1/Burger").transform.childCount);
	}

	// Sausage bun, sausage cooked on its stove and ketchup make the B2 of level 7's second customer.
	[Fact]
	public void HotDogWithKetchupIsServed ()
	{
		Start ((Open + 7, 1), (GameConstants.keyValue, 4));
		PlayLevel (7);
		Tap ("HotDogBun", "Sausage");
		Wait (11);
		Tap ("HotDogStove 1/Sausage(Clone)", "Ketchup", "HotDogPlate 1");
		Wait (1);
		// The B2 pays 12 toward the same coin target of 16.
		Assert.Equal ("12/16", TextOf ("TargetText"));
		Assert.Equal (0, Find ("HotDogPlate 1/Burger").transform.childCount);
	}

	// The juicer pours two glasses into the free holders and a tap serves one.
	[Fact]
	public void ColdDrinkIsPouredIntoHoldersAndServed ()
	{
		Start ((Open + 3, 1), (GameConstants.keyValue, 1));
		PlayLevel (3);
		Tap ("Juicer");
		Wait (6);
		Assert.True (Shown ("GlassHolder 2/Glass(Clone)"));
		Tap ("GlassHolder 1/Glass(Clone)");
		Wait (1);
		// A plain drink pays 6 on level 3.
		Assert.Equal ("6/15", TextOf ("TargetText"));
		Assert.False (Shown ("GlassHolder 1/Glass(Clone)"));
	}

	// The fryer fries two packets into the free holders and a tap serves one.
	[Fact]
	public void FriesAreFriedIntoHoldersAndServed ()
	{
		Start ((Open + 4, 1), (GameConstants.keyValue, 2));
		PlayLevel (4);
		Tap ("Fryer");
		Wait (6);
		Assert.True (Shown ("FriesHolder 2/Fries(Clone)"));
		Tap ("FriesHolder 1/Fries(Clone)");
		Wait (1);
		// On level 4 the target counts dishes, so one serve reads 1 of 2.
		Assert.Equal ("1/2", TextOf ("TargetText"));
		Assert.False (Shown ("FriesHolder 1/Fries(Clone)"));
	}

	// The target and counters follow the serves; when all customers are out the level completes and saves the progress.
	[Fact]
	public void ServedLevelCompletesWithCountedCoins ()
	{
		Start ((GameConstants.adsCounter, 2));
		PlayLevel (1);
		ServeThreeBurgers ();
		Assert.Equal ("3/3", TextOf ("TargetText"));
		Assert.Equal (1, Get<Image> ("TargetBar").fillAmount);
		Assert.Equal ("0", TextOf ("TimerText"));
		Assert.True (Shown ("LevelCompleteDialogue"));
		Assert.Equal ("Level 1 - 1", TextOf ("LevelCompleteDialogue/Level"));
		Assert.Equal ("0", TextOf ("LevelCompleteDialogue/Keys"));
		// Each level-1 burger pays 11, so 3 × 11 = 33.
		Assert.Equal ("33", TextOf ("TotalCoins"));
		Assert.Equal (33, Pref (GameConstants.totalCoins));
		// Finishing sub-level 1 opens level 2 and records one sub-level as done.
		Assert.Equal (1, Pref (Open + 2));
		Assert.Equal (1, Pref (Done + 1));
		Assert.Equal (1, Pref (GameConstants.adsCounter));
	}

	// Every third level end asks for a rating first; Like opens the store and then the result shows.
	[Fact]
	public void RateDialogueAtThirdLevelEndThenResult ()
	{
		Start ((GameConstants.dialogueCounter, 2));
		PlayLevel (1);
		ServeThreeBurgers ();
		Assert.True (Shown ("RateDialogue"));
		Assert.False (Shown ("LevelCompleteDialogue"));
		// The rate dialogue stops the game before the result is shown.
		Assert.Equal (0, Time.timeScale);
		// The store link is read from the printed log line rather than from a real browser.
		Assert.Contains ("Open URL: https://play.google.com/", Printed (() => Tap ("Like")));
		Wait (1);
		Assert.False (Shown ("RateDialogue"));
		Assert.True (Shown ("LevelCompleteDialogue"));
		Assert.Equal (1, Pref ("callRateDialogue"));
		Assert.Equal (1, Pref (GameConstants.dialogueCounter));
	}

	// On level 1-1 the hand and the chef's text lead through the first burger.
	[Fact]
	public void TutorialLeadsThroughFirstBurger ()
	{
		Start ();
		PlayLevel (1);
		Wait (5.5f);
		HandAt ("PattyBun", "Tap the burger bun to put it on a plate.");
		Tap ("PattyBun");
		HandAt ("Meat/Patty", "Tap the raw patty to put it on the stove.");
		Tap ("Patty");
		// The hand hides while the patty cooks and comes back once it is done.
		Assert.False (Shown ("Tutorial/Hand"));
		Wait (5);
		HandAt ("PattyStove 1", "The patty is cooked, tap it.");
		Tap ("PattyStove 1/Patty(Clone)");
		HandAt ("Leaf", "Tap the salad leaf.");
		Tap ("Leaf");
		HandAt ("PattyPlate 1", "Tap the plate to serve the burger.");
		Tap ("PattyPlate 1");
		Assert.False (Shown ("Tutorial/Hand"));
		Assert.False (Shown ("Tutorial/Chef"));
	}

	// At the first hot dog the hand and the chef's text lead through it.
	[Fact]
	public void TutorialLeadsThroughFirstHotDog ()
	{
		Start ((Open + 2, 1));
		PlayLevel (2);
		Wait (5.5f);
		HandAt ("HotDogBun", "Tap the hot-dog bun to put it on a plate.");
		Tap ("HotDogBun");
		HandAt ("Meat/Sausage", "Tap the sausage to put it on the stove.");
		Tap ("Sausage");
		Assert.False (Shown ("Tutorial/Hand"));
		Wait (5);
		HandAt ("HotDogStove 1", "The sausage is cooked, tap it.");
		Tap ("HotDogStove 1/Sausage(Clone)");
		HandAt ("HotDogPlate 1", "Tap the hot-dog plate to serve it.");
		Tap ("HotDogPlate 1");
		Assert.False (Shown ("Tutorial/Hand"));
	}

	// Pause stops the game until continue; Escape asks to exit and Yes goes to the menu.
	[Fact]
	public void PauseStopsGameAndExitGoesToMenu ()
	{
		Start ();
		PlayLevel (1);
		Tap ("Pause");
		// Customer 1 would arrive after about 3.5 seconds. Its absence after 5 paused seconds
		// shows that time stood still.
		Wait (5);
		Assert.True (Shown ("PauseDialogue"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (Shown ("Customer 1"));
		Tap ("PauseContinue");
		Wait (0.5f);
		Assert.False (Shown ("PauseDialogue"));
		// Waiting resumes after continue, so the customer arrives.
		Wait (3);
		Assert.True (Shown ("Customer 1"));
		Engine.PressKey (KeyCode.Escape);
		Wait (0.5f);
		Assert.True (Shown ("ExitDialogue"));
		Tap ("ExitContinue");
		Wait (0.5f);
		Assert.False (Shown ("ExitDialogue"));
		Assert.Equal (1, Time.timeScale);
		Engine.PressKey (KeyCode.Escape);
		Wait (0.5f);
		Tap ("ExitYes");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("Kitchen"));
	}

	// On the complete dialogue a video gives 20 coins and replay plays the same sub-level afresh.
	[Fact]
	public void LevelCompleteWatchGivesCoinsAndReplayRestarts ()
	{
		Start ();
		PlayLevel (1);
		ServeThreeBurgers ();
		Tap ("Watch");
		// The video adds 20 to the 33 earned: 53.
		Assert.Equal ("53", TextOf ("TotalCoins"));
		Assert.Equal (53, Pref (GameConstants.totalCoins));
		Tap ("Replay");
		Assert.False (Shown ("LevelCompleteDialogue"));
		Assert.Equal ("0/3", TextOf ("TargetText"));
		Assert.Equal ("3", TextOf ("TimerText"));
		Wait (3.5f);
		Assert.True (Shown ("Customer 1"));
	}

	// Bought upgrades unlock the third stove, plate and holders, the second hot-dog stove and plate, change pictures and prices.
	[Fact]
	public void BoughtUpgradesAreAppliedInKitchen ()
	{
		string[] upgrades = {
			GameConstants.unlockStoves + "1", GameConstants.unlockStoves + "2", GameConstants.unlockPlates + "1", GameConstants.unlockPlates + "2",
			GameConstants.unlockJuiceGlasses + "1", GameConstants.unlockFriesPackets + "1", GameConstants.meatPattyUpgraded + "2",
			GameConstants.upgradePattyBurger + "1", GameConstants.upgradeHotDogBurger + "2", GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses
		};
		Start (upgrades.Select (key => (key, 1)).Append ((Open + 3, 1)).Append ((GameConstants.keyValue, 1)).ToArray ());
		PlayLevel (3);
		Assert.Equal ("Patty Burger", SpriteOf ("Patty"));
		Assert.Equal ("PattyBun Upgraded", SpriteOf ("PattyBun"));
		Assert.Equal ("HotDogBun Upgraded", SpriteOf ("HotDogBun"));
		Assert.Equal ("Juicer Upgraded", SpriteOf ("Juicer"));
		Assert.Equal ("Fryer Upgraded", SpriteOf ("Fryer"));
		// Each source is tapped once per slot. A piece can reach slot 3, or the second hot-dog
		// slot, only if an upgrade unlocked it.
		Tap ("PattyBun", "PattyBun", "PattyBun", "HotDogBun", "HotDogBun", "Patty", "Patty", "Patty", "Sausage", "Sausage", "Juicer", "Fryer");
		Wait (4.5f);
		// The juicer's second pour fills holder 3, which is free only when that holder is
		// unlocked.
		Tap ("PattyStove 1/Patty(Clone)", "Juicer");
		Wait (1);
		Tap ("Fryer");
		Wait (6);
		foreach (string item in new[] { "PattyPlate 3/Burger/PattyBun(Clone)", "HotDogPlate 2/Burger/HotDogBun(Clone)", "PattyStove 3/Patty(Clone)",
			"HotDogStove 2/Sausage(Clone)", "PattyPlate 1/Burger/Patty(Clone)", "GlassHolder 3/Glass(Clone)", "FriesHolder 3/Fries(Clone)" }) {
			Assert.True (Shown (item), item);
		}
		Tap ("GlassHolder 1/Glass(Clone)");
		Wait (1);
		// The coin upgrade for glasses raises a drink from 6 to 8.
		Assert.Equal ("8/15", TextOf ("TargetText"));
	}

	// The ads button shows an ad, and its animation stops and plays again now and then.
	[Fact]
	public void AdsButtonShowsAdAndAnimates ()
	{
		Start ();
		PlayLevel (1);
		Assert.Contains ("[ad] interstitial at placement 5", Printed (() => Tap ("Ads")));
		Animation animation = Get<Animation> ("Ads");
		// After 19.5 seconds the animation is still at rest.
		Wait (19.5f);
		Assert.False (animation.isPlaying);
		bool played = false, stoppedAfter = false;
		// Sampled every half second for 60 seconds, the animation must start and later stop at
		// least once.
		for (int i = 0; i < 120; i++) {
			Wait (0.5f);
			played |= animation.isPlaying;
			stoppedAfter |= played && !animation.isPlaying;
		}
		Assert.True (played && stoppedAfter);
	}

	// With the customer boost customers keep their patience; the level end switches it off.
	[Fact]
	public void CustomerBoostKeepsPatienceUntilLevelEnd ()
	{
		Start ((Open + 7, 1), (GameConstants.keyValue, 4), (GameConstants.autoOfCustomer, 1));
		PlayLevel (7);
		Wait (80);
		Assert.True (Shown ("Customer 1/OrderBox/Order 1"));
		Assert.Equal (1, Get<Image> ("Customer 1/Patience/PatienceBar").fillAmount);
		Assert.Equal ("Face 1 0", SpriteOf ("Customer 1/Body/Face 1"));
		Wait (13);
		Assert.True (Shown ("LevelFailDialogue"));
		// The level end clears the boost's saved flag, so a boost lasts one level.
		Assert.Equal (0, Pref (GameConstants.autoOfCustomer));
	}

	// When every customer is out short of the target the level fails: reached/target, the game stops; skip gives 20 coins once its video is watched, home opens the map.
	[Fact]
	public void LevelFailsWhenTargetNotReached ()
	{
		Start ((Open + 2, 1), (Open + 3, 1), (Done + 2, 1));
		PlayLevel (2);
		Tap ("HotDogBun", "Sausage");
		Wait (6);
		Tap ("HotDogStove 1/Sausage(Clone)", "HotDogPlate 1");
		Wait (60);
		Assert.False (Shown ("LevelFailDialogue"));
		Wait (20);
		Assert.True (Shown ("LevelFailDialogue"));
		Assert.Equal ("Level 2 - 2", TextOf ("FailLevel"));
		// One hot dog served of the two needed.
		Assert.Equal ("1", TextOf ("Reached"));
		Assert.Equal ("/2", TextOf ("OfTarget"));
		Assert.Equal (0, Time.timeScale);
		// A failed sub-level is not recorded as done.
		Assert.Equal (1, Pref (Done + 2));
		Assert.Contains ("[ad] rewarded video watched", Printed (() => Tap ("Skip")));
		// The hot dog earned 10, and the skip video adds 20: 30.
		Assert.Equal (30, Pref (GameConstants.totalCoins));
		Tap ("FailHome");
		// Leaving the fail dialogue restarts time.
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("LevelSelection"));
	}

	// A timed level counts its seconds down and ends when they run out, though customers are still in.
	[Fact]
	public void TimedLevelEndsWhenSecondsRunOut ()
	{
		Start ((Open + 5, 1), (Open + 6, 1), (Done + 5, 2), (GameConstants.keyValue, 3));
		PlayLevel (5);
		Assert.Equal ("90", TextOf ("TimerText"));
		Wait (10.5f);
		// The timer drops one per second: 90 becomes 80 after 10.5 seconds.
		Assert.Equal ("80", TextOf ("TimerText"));
		Wait (78);
		Assert.False (Shown ("LevelFailDialogue"));
		Wait (5);
		Assert.Equal ("0", TextOf ("TimerText"));
		Assert.True (Shown ("LevelFailDialogue"));
		Assert.Equal ("/13", TextOf ("OfTarget"));
		// The timed end does not wait for customers still inside.
		Assert.True (Shown ("Customer 5"));
	}

	// Past level 1 a cooked patty left on the stove burns; tapped, it goes to the trash, not the bun, and the stove is free again.
	[Fact]
	public void BurntPattyGoesToTrashAndFreesStove ()
	{
		Start ((Open + 2, 1));
		PlayLevel (2);
		Tap ("PattyBun", "Patty");
		Wait (26);
		Assert.True (Shown ("PattyStove 1/BurntSmoke"));
		Tap ("PattyStove 1/Patty(Clone)");
		Wait (0.5f);
		// The burnt patty went neither back to a stove nor into the bun.
		Assert.Equal (0, Count ("Patty(Clone)"));
		Assert.False (Shown ("PattyStove 1/BurntSmoke"));
		Tap ("Patty");
		Assert.True (Shown ("PattyStove 1/Patty(Clone)"));
	}

	// A bun, patty, glass or fries with no free open plate, stove or holder is dropped; the locked ones stay unused.
	[Fact]
	public void PiecesWithNoFreePlaceAreDropped ()
	{
		Start ();
		PlayLevel (1);
		Tap ("PattyBun", "PattyBun", "PattyBun", "Patty", "Patty", "Patty", "Juicer", "Fryer");
		Wait (4.6f);
		Tap ("Juicer");
		Wait (1);
		Tap ("Fryer");
		Wait (5.7f);
		// These counts match two open plates, stoves and holders. The third bun, patty, glass and
		// fries found no free place.
		Assert.Equal (4, Count ("PattyBun(Clone)"));
		Assert.Equal (2, Count ("Patty(Clone)"));
		Assert.Equal (2, Count ("Glass(Clone)"));
		Assert.Equal (2, Count ("Fries(Clone)"));
		foreach (string item in new[] { "PattyPlate 3/Burger/PattyBun(Clone)", "PattyStove 3/Patty(Clone)", "GlassHolder 3/Glass(Clone)", "FriesHolder 3/Fries(Clone)" }) {
			Assert.False (Shown (item), item);
		}
	}

	// Two taps within half a second on a dish nobody ordered empty the plate; taps further apart do not.
	[Fact]
	public void DoubleTapEmptiesUnorderedPlate ()
	{
		Start ((Open + 3, 1), (GameConstants.keyValue, 1));
		PlayLevel (3);
		Burgers (1);
		Tap ("PattyPlate 1");
		// The taps are more than half a second apart, so the plate keeps its four pieces.
		Wait (0.6f);
		Tap ("PattyPlate 1");
		Assert.Equal (4, Find ("PattyPlate 1/Burger").transform.childCount);
		// This tap follows the previous one with no wait, so together they count as a double tap.
		Tap ("PattyPlate 1");
		Wait (0.1f);
		Assert.Equal (0, Find ("PattyPlate 1/Burger").transform.childCount);
		// Emptying the plate serves nobody, so the order stays.
		Assert.True (Shown ("Customer 1/OrderBox/Order 1"));
	}

	// On a thumbs-up level a customer served calm gives a thumbs up, one served after half its patience does not.
	[Fact]
	public void AngryCustomerGivesNoThumbsUp ()
	{
		Start ((Open + 2, 1), (Done + 1, 2));
		PlayLevel (1);
		Burgers (2);
		Tap ("PattyPlate 1");
		Wait (1.5f);
		Assert.Equal ("1/2", TextOf ("TargetText"));
		// By then the second customer is past half its patience.
		Wait (36);
		Tap ("PattyPlate 2");
		Wait (1);
		// Both burgers pay 11, so 22 in total, but only the calm customer counts toward the
		// target.
		Assert.Equal (22, Pref (GameConstants.totalCoins));
		Assert.Equal ("1/2", TextOf ("TargetText"));
	}

	// The third stove bought in the menu's upgrade shop takes a patty in the kitchen.
	[Fact]
	public void StoveBoughtInShopCooksInKitchen ()
	{
		Start ((GameConstants.totalCoins, 30));
		Tap ("Play", "Levels/Level 1");
		Wait (0.5f);
		Tap ("Upgrade", "Stove 3", "UpgradeOk");
		// The stove costs all 30 coins.
		Assert.Equal (0, Pref (GameConstants.totalCoins));
		Tap ("Continue", "Levels/Level 1");
		Wait (0.5f);
		Tap ("PlayLevel");
		Assert.False (Get<Image> ("PattyStove 3").enabled);
		// Two stoves are open by default, so the third patty goes only to the bought stove.
		Tap ("Patty", "Patty", "Patty");
		Assert.True (Shown ("PattyStove 3/Patty(Clone)"));
	}

	// A completed sub-level is saved and opens the next level: back on the map, stars, the key and the next level's button.
	[Fact]
	public void CompletedLevelOpensNextOnMap ()
	{
		Start ((Open + 2, 1), (Done + 1, 2));
		PlayLevel (1);
		ServeThreeBurgers ();
		Assert.Equal ("1", TextOf ("LevelCompleteDialogue/Keys"));
		// The third finished sub-level completes level 1 and gives its key.
		Assert.Equal (3, Pref (Done + 1));
		Tap ("Next");
		Wait (2.5f);
		Assert.True (Shown ("LevelSelection"));
		for (int star = 1; star <= 3; star++) {
			Assert.True (Get<Image> ("Levels/Level 1/Stars/Star " + star).enabled);
		}
		Assert.Equal ("1/30", TextOf ("Keys"));
		Assert.True (Get<Button> ("Levels/Level 2").enabled);
		Assert.Equal ("UnlockLevelStone", SpriteOf ("Levels/Level 2"));
		Tap ("Levels/Level 1");
		Wait (0.5f);
		// A level with every sub-level finished offers no more work.
		Assert.True (Shown ("NoJobDialogue"));
	}
}
