/*
 * These tests drive the menu scene through the GameTest helpers. Each test starts the game with
 * PlayerPrefs values seeded as key/value pairs, then taps named objects and waits a number of
 * seconds. It then checks visibility, sprites, texts, saved prefs and the music source. Saved
 * prefs carry over between runs unless Restart is asked to clear them, so a test can check what
 * persists after a reload. Coin checks follow simple arithmetic on the saved total, for example 15
 * seeded plus 20 free coins gives 35, and buying a stove then leaves 5.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu scene, its dialogues and shops, and the rules of the level map, keys and coins.
/// </summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// This is a property rather than a field, so it reads _instance on every use and still sees
	/// the manager that exists after a restart.
	/// </summary>
	static SoundManager Sound => SoundManager._instance;

	/// <summary>
	/// Checks the Image component's enabled flag, so a star can count as unlit while its object is
	/// still active.
	/// </summary>
	static bool Lit (string name) => Get<Image> (name).enabled;

	/// <summary>
	/// Compares the printed form of a position rather than raw floats, so two objects match when
	/// their formatted positions agree.
	/// </summary>
	static string Where (string name) => Find (name).transform.position.ToString ();

	// The device restarts the game, with its saved progress kept or cleared.
	static void Restart (bool afresh, params (string key, int value)[] prefs)
	{
		// The error count is checked before unloading, so errors from the finished run fail the
		// test instead of being lost.
		Assert.Equal (0, Engine.errors);
		Engine.Unload ();
		if (afresh) {
			// Only a fresh restart clears saved progress; otherwise the prefs written by the
			// previous run are read again at startup.
			PlayerPrefs.DeleteAll ();
		}
		Start (prefs);
	}

	static void Closes (string cross, string dialogue)
	{
		Assert.True (Shown (dialogue), dialogue + " not shown");
		Tap (cross);
		// The half-second wait gives the dialogue time to close before it is checked as hidden.
		Wait (0.5f);
		Assert.False (Shown (dialogue), dialogue + " still shown");
	}

	/// <summary>
	/// This reaches the shop through the level 1 target screen, which is no longer shown once the
	/// shop is open.
	/// </summary>
	static void OpenUpgradeShop () => Tap ("Play", "Levels/Level 1", "Upgrade");

	[Fact]
	public void MenuShowsWithBannerAndMusicOrTheMapAfterALevel ()
	{
		Assert.Contains ("[ad] banner shown", Printed (() => Start ()));
		Assert.True (Shown ("MainMenu/Play") && !Shown ("LevelSelection"));
		Assert.Same (Sound.mainMenuMusic, Sound.musicAudioSource.clip);
		Assert.True (Sound.musicAudioSource.isPlaying);
		// Restarting with the level-screen flag set to 1 opens the map directly, prints no banner,
		// and then resets the flag to 0.
		Assert.DoesNotContain ("banner shown", Printed (() => Restart (false, (GameConstants.shouldLevelScreenActive, 1))));
		Assert.True (Shown ("Levels/Level 1") && !Shown ("MainMenu"));
		Assert.Equal ("UnlockLevelStone", SpriteOf ("Levels/Level 1"));
		Assert.Same (Sound.levelSelectionMusic, Sound.musicAudioSource.clip);
		Assert.Equal (0, Pref (GameConstants.shouldLevelScreenActive));
	}

	[Fact]
	public void SettingsButtonsFanOutAndFoldBack ()
	{
		string[] names = { "Sound", "Music", "AboutUs", "Privacy", "MoreApps" };
		Start ();
		Tap ("Settings");
		// The 0.4-second wait lets the fan-out finish, so each button has reached its matching
		// Position marker.
		Wait (0.4f);
		foreach (string name in names) {
			Assert.Equal (Where (name + "Position"), Where ("SettingsButtons/" + name));
		}
		Tap ("Settings");
		Wait (0.4f);
		foreach (string name in names) {
			Assert.False (Shown ("SettingsButtons/" + name));
		}
	}

	[Fact]
	public void SoundAndMusicTogglesAreRememberedAcrossRestarts ()
	{
		Start ();
		Tap ("Settings", "Sound", "Music");
		Assert.Equal (0, Pref (GameConstants.soundStatus));
		Assert.Equal (0, Pref (GameConstants.musicStatus));
		Assert.False (Sound.musicAudioSource.isPlaying);
		Restart (false);
		Tap ("Settings");
		// After the restart, sprite "1" is the saved off state of each toggle, and the music stays
		// stopped.
		Assert.Equal ("Sound 1", SpriteOf ("Sound"));
		Assert.Equal ("Music 1", SpriteOf ("Music"));
		Assert.False (Sound.musicAudioSource.isPlaying);
		Tap ("Sound", "Music");
		Assert.Equal ("Sound 0", SpriteOf ("Sound"));
		Assert.Equal ("Music 0", SpriteOf ("Music"));
		Assert.True (Sound.musicAudioSource.isPlaying);
		Assert.Equal (1, Pref (GameConstants.soundStatus));
	}

	[Fact]
	public void MenuDialoguesOpenAndClose ()
	{
		Start ();
		Tap ("Settings", "AboutUs");
		Assert.Contains ("Open URL: https://www.example.com/twitter", Printed (() => Tap ("Twitter")));
		Closes ("AboutUsCross", "AboutUsDialogue");
		Tap ("Shop");
		Closes ("ShopCross", "ShopDialogue");
		// Privacy is opened twice, and each pass folds the settings buttons back with a 0.4-second
		// wait, so reopening works from a clean state.
		for (int i = 0; i < 2; i++) {
			Tap ("Settings", "Privacy");
			Closes ("PrivacyCross", "PrivacyDialogue");
			Tap ("Settings");
			Wait (0.4f);
		}
		Tap ("Settings");
		Assert.Contains ("Open URL: https://play.google.com/store/apps/dev?id=", Printed (() => Tap ("MoreApps")));
		Engine.PressKey (KeyCode.Escape);
		Closes ("PlayOn", "ExitDialogue");
		// The shop does not appear on the first two visits to the map; the third Play opens it.
		Tap ("Play", "Back", "Play", "Back");
		Assert.False (Shown ("ShopDialogue"));
		Tap ("Play");
		Closes ("ShopCross", "ShopDialogue");
		Tap ("Back");
		Engine.PressKey (KeyCode.Escape);
		Tap ("Quit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void FreeCoinsVideoGivesTwentyCoins ()
	{
		Start ();
		Tap ("FreeCoins", "Play");
		Assert.Equal (20, Pref (GameConstants.totalCoins));
		Assert.Equal ("20", TextOf ("Coins"));
	}

	[Fact]
	public void LevelMapShowsTheFirstLevelOpenAndScrollsToIt ()
	{
		Start ();
		Tap ("Play");
		Wait (1);
		Assert.True (Shown ("Levels/Level 40"));
		Assert.Equal ("UnlockLevelStone", SpriteOf ("Levels/Level 1"));
		Assert.True (Get<Button> ("Levels/Level 1").enabled);
		Assert.False (Lit ("Level 1/Stars/Star 1"));
		Assert.Equal ("LockedLevelStone", SpriteOf ("Levels/Level 2"));
		Assert.False (Get<Button> ("Levels/Level 2").enabled);
		Assert.Equal ("0/30", TextOf ("Keys"));
		// The scrollbar sits near the bottom of the range, about 0.01 to 0.025, which is where
		// level 1 is brought into view on the long map.
		Assert.InRange (Get<Scrollbar> ("ScrollBar").value, 0.01f, 0.025f);
	}

	[Fact]
	public void OpenLevelShowsItsTargetScreen ()
	{
		// Three keys and two finished sub-levels of level 5 are seeded, so level 5 opens on
		// sub-level 3 while level 1 starts at sub-level 1.
		Start ((GameConstants.keyValue, 3), (GameConstants.levelNumber + 5, 1), (GameConstants.levelNumber + 6, 1), (GameConstants.levelNumber + GameConstants.subLevels + 5, 2));
		Tap ("Play", "Levels/Level 1");
		Wait (2);
		Assert.Equal ("Level 1 - 1", TextOf ("LevelNumber"));
		Assert.Equal ("3", TextOf ("TargetText"));
		Assert.Equal ("Serve 3 dishes.", TextOf ("Notification"));
		Assert.False (Lit ("TargetDialogue/Timer"));
		Assert.False (Shown ("UpgradeHint"));
		// The tutorial hand points at Upgrade only on level 1's target screen; level 5 shows the
		// upgrade hint instead.
		Assert.Equal (Where ("Upgrade"), Where ("Tutorial/Hand"));
		Assert.Equal ("You can find upgrades by taping here.", TextOf ("Speech"));
		Closes ("TargetCross", "TargetDialogue");
		Assert.False (Shown ("Tutorial/Hand"));
		Tap ("Levels/Level 5");
		Wait (0.5f);
		Assert.Equal ("Level 5 - 3", TextOf ("LevelNumber"));
		Assert.Equal ("Earn 13 coins in 90 seconds.", TextOf ("Notification"));
		Assert.True (Lit ("TargetDialogue/Timer"));
		Assert.True (Shown ("UpgradeHint"));
		Assert.False (Shown ("Tutorial/Hand"));
	}

	[Fact]
	public void TargetScreenPlayLoadsTheKitchenOnTheChosenSubLevel ()
	{
		Start ((GameConstants.levelNumber + 2, 1));
		PlayLevel (1);
		Wait (0.5f);
		Assert.True (Shown ("Kitchen/Hud"));
		Assert.Equal ("0/9", TextOf ("TargetText"));
	}

	[Fact]
	public void UpgradeShopExplainsAnItemAndBuysIt ()
	{
		Start ((GameConstants.totalCoins, 100));
		OpenUpgradeShop ();
		Assert.False (Shown ("TargetDialogue"));
		Assert.True (Shown ("Patty 1/Recommended"));
		Assert.False (Shown ("Patty 2/Recommended"));
		Tap ("Stove 3");
		// The four numbers are the quantity and advantage of Stove 3, shown before and after the
		// upgrade.
		Assert.Equal ("2 3 5 3", string.Join (" ", TextOf ("QuantityFrom/Number"), TextOf ("QuantityTo/Number"), TextOf ("AdvantageFrom/Number"), TextOf ("AdvantageTo/Number")));
		Closes ("UpgradeCross", "UnlockItemDialogue");
		Tap ("Stove 3", "UpgradeOk");
		// 100 coins minus the 30 price leaves 70, and the stove's unlock pref is set to 1.
		Assert.Equal (1, Pref (GameConstants.unlockStoves + "1"));
		Assert.Equal ("70", TextOf ("Coins"));
		Assert.False (Shown ("Stove 3/Recommended"));
		Wait (0.5f);
		Closes ("Continue", "UpgradeShop");
	}

	[Fact]
	public void CustomerBoostIsLockedBeforeLevel16AndBoughtAfter ()
	{
		Start ((GameConstants.totalCoins, 60));
		Tap ("Play", "Boosts", "CustomerBoost");
		Assert.Equal ("Finish level 15 to unlock", TextOf ("BoostInfoDialogue/Unlock"));
		Closes ("BoostInfoCross", "BoostInfoDialogue");
		Assert.Equal (60, Pref (GameConstants.totalCoins));
		// Marking level 16 as reached unlocks the boost; the 50-coin purchase then turns the
		// seeded 60 coins into 10.
		Restart (false, (GameConstants.levelNumber + 16, 1));
		Tap ("Play", "Boosts", "CustomerBoost");
		Assert.Equal ("in 50 coins", TextOf ("BoostBuyDialogue/Price"));
		Tap ("BoostOk");
		Assert.Equal ("10", TextOf ("Coins"));
		Assert.Equal (1, Pref (GameConstants.autoOfCustomer));
		Assert.True (Shown ("CustomerBoost/Bought"));
		Wait (0.5f);
		Assert.False (Shown ("BoostBuyDialogue"));
		Closes ("BoostShopCross", "BoostsDialogue");
	}

	[Fact]
	public void HomeFromTheMapReloadsTheMenu ()
	{
		Start ((GameConstants.totalCoins, 7));
		GameObject canvas = Find ("Canvas");
		Tap ("Play");
		Assert.Equal ("7", TextOf ("Coins"));
		Tap ("Home");
		// A different Canvas object shows that Home reloaded the scene rather than just hiding the
		// map.
		Assert.NotSame (canvas, Find ("Canvas"));
		Assert.True (Shown ("MainMenu/Play") && !Shown ("LevelSelection"));
		Assert.Same (Sound.mainMenuMusic, Sound.musicAudioSource.clip);
	}

	[Fact]
	public void FinishedSubLevelsShowStarsPickTheNextAndEndInNoJob ()
	{
		for (int done = 1; done <= 3; done++) {
			// Seeding 'done' finished sub-levels lights exactly that many stars; with done = 2,
			// stars 1 and 2 are lit and star 3 is not.
			Restart (true, (GameConstants.levelNumber + GameConstants.subLevels + 1, done), (GameConstants.levelNumber + 2, 1));
			Tap ("Play");
			for (int star = 1; star <= 3; star++) {
				Assert.Equal (star <= done, Lit ("Level 1/Stars/Star " + star));
			}
			Assert.Equal ("CompleteLevelStone", SpriteOf ("Levels/Level 1"));
			Assert.Equal ("UnlockLevelStone", SpriteOf ("Levels/Level 2"));
			Assert.True (Get<Button> ("Levels/Level 2").enabled);
			Tap ("Levels/Level 1");
			if (done < 3) {
				Assert.Equal ("Level 1 - " + (done + 1), TextOf ("LevelNumber"));
				// The chosen next sub-level, done + 1, is saved under the subLevels key.
				Assert.Equal (done + 1, Pref (GameConstants.subLevels));
			} else {
				Assert.False (Shown ("TargetDialogue"));
				// With all three sub-levels finished, the target screen is replaced by the no-job
				// dialogue.
				Closes ("Ok", "NoJobDialogue");
			}
		}
	}

	[Fact]
	public void KeysOfFinishedLevelsCountOnceAndOpenLevelsThatNeedThem ()
	{
		// Keys from levels 1 and 2 are seeded as collected, so level 1 shows no key to pick up.
		Start ((GameConstants.keyGot + 1, 1), (GameConstants.keyGot + 2, 1), (GameConstants.levelNumber + 2, 1), (GameConstants.levelNumber + 3, 1), (GameConstants.levelNumber + 4, 1), (GameConstants.levelNumber + 5, 1));
		Tap ("Play");
		Wait (2.5f);
		Assert.False (Shown ("Level 1/Key"));
		// The key total is read on re-entering the map: the two collected keys give 2, shown as
		// 2/30.
		Tap ("Back", "Play");
		Assert.Equal (2, Pref (GameConstants.keyValue));
		Assert.Equal ("2/30", TextOf ("Keys"));
		Tap ("Levels/Level 5");
		// Level 5 needs 3 keys, so with 2 it shows the information dialogue instead of the target
		// screen, while level 4 opens.
		Assert.Equal ("You need 3 keys to play this level, You've 2 keys, Play the previous levels to find the keys!!!", TextOf ("InformationText"));
		Assert.False (Shown ("TargetDialogue"));
		Closes ("InformationCross", "InformationDialogue");
		Tap ("Levels/Level 4");
		Assert.True (Shown ("TargetDialogue"));
	}

	[Fact]
	public void CoinsAreAddedToAndTakenFromTheSavedTotal ()
	{
		Start ((GameConstants.totalCoins, 15));
		Tap ("FreeCoins");
		OpenUpgradeShop ();
		Assert.Equal ("35", TextOf ("Coins"));
		Tap ("Stove 3", "UpgradeOk");
		Assert.Equal (5, Pref (GameConstants.totalCoins));
		Assert.Equal ("5", TextOf ("Coins"));
	}

	[Fact]
	public void PurchaseShortOfCoinsIsRefusedAndOpensTheShop ()
	{
		Start ((GameConstants.totalCoins, 10));
		OpenUpgradeShop ();
		Tap ("HotDogStove 2");
		// HotDogStove 2 costs 30, more than the 10 coins held, so OK opens the coin shop and
		// nothing is spent or unlocked.
		Assert.Equal ("Need 30", TextOf ("UnlockItemDialogue/InformationPart/Need"));
		Tap ("UpgradeOk");
		Wait (0.5f);
		Assert.True (Shown ("ShopDialogue"));
		Assert.Equal (10, Pref (GameConstants.totalCoins));
		Assert.Equal ("10", TextOf ("Coins"));
		Assert.Equal (0, Pref (GameConstants.unlockStoves + "2"));
	}
}
