using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the program afresh for each test as example/ joins it: both scenes registered, the menu loaded.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest ()
	{
		// The prefs file moves to a temp path before DeleteAll, so tests never wipe the game's own
		// file; the stub rereads prefs when the path changes.
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "burger-shop-tests.prefs");
		PlayerPrefs.DeleteAll ();
		Engine.Unload ();
		Engine.RegisterScene (0, MenuScene.Build);
		Engine.RegisterScene (1, KitchenScene.Build);
	}

	protected static void Start (params (string key, int value)[] prefs)
	{
		// Prefs are written before the menu loads, so the scripts see them from the start.
		foreach ((string key, int value) in prefs) {
			PlayerPrefs.SetInt (key, value);
		}
		Engine.LoadScene (0);
	}

	// No script may throw on the way.
	public void Dispose ()
	{
		Assert.Equal (0, Engine.errors);
	}

	protected static GameObject Find (string name)
	{
		return Engine.Find (name) ?? throw new Xunit.Sdk.XunitException ("No active object " + name);
	}

	protected static bool Shown (string name) => Engine.Find (name) != null;

	protected static T Get<T> (string name) => Find (name).GetComponent<T> ();

	protected static string TextOf (string name) => Get<Text> (name).text;

	protected static string SpriteOf (string name) => Get<Image> (name).sprite.name;

	protected static int Pref (string key) => PlayerPrefs.GetInt (key);

	/// <summary>
	/// What the game prints while it does that.
	/// </summary>
	protected static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			// Restored in finally, so a failing action does not leave later output captured.
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	protected static void Tap (params string[] names)
	{
		foreach (string name in names) {
			Assert.True (Engine.Click (Find (name)), "nothing took the tap on " + name);
		}
	}

	protected static void Wait (float seconds) => Engine.Run (seconds);

	/// <summary>
	/// From the menu to the kitchen on that level's next sub-level, as a player goes.
	/// </summary>
	protected static void PlayLevel (int level)
	{
		// Stones are found by their path under Levels, as MenuScene names them.
		Tap ("Play", "Levels/Level " + level);
		Wait (0.5f);
		Tap ("PlayLevel");
	}
}
