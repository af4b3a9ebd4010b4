// The host's part of Unity: registers the menu (0) and kitchen (1) scenes built in code, loads the menu
// and runs the player loop on typed commands: tap NAME, wait SECONDS, key escape, show [NAME], quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main ()
	{
		Engine.RegisterScene (0, MenuScene.Build);
		Engine.RegisterScene (1, KitchenScene.Build);
		Engine.LoadScene (0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ', 2);
			string argument = words.Length > 1 ? words [1].Trim () : null;
			Console.WriteLine ("> " + line.Trim ());
			if (words [0] == "tap" && argument != null) {
				GameObject target = Engine.Find (argument);
				if (target == null) {
					Console.WriteLine ("No active object " + argument);
				} else if (!Engine.Click (target)) {
					Console.WriteLine ("Nothing took the tap on " + Engine.PathOf (target));
				}
			} else if (words [0] == "wait" && float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				Engine.Run (seconds);
			} else if (words [0] == "key" && argument == "escape") {
				Engine.PressKey (KeyCode.Escape);
			} else if (words [0] == "show") {
				show (argument);
			} else if (words [0] == "quit") {
				return;
			} else if (words [0] != "") {
				Console.WriteLine ("Commands: tap NAME, wait SECONDS, key escape, show [NAME], quit");
			}
		}
	}

	/// <summary>
	/// Prints each active object under that one (or all), with its text, picture and fill.
	/// </summary>
	static void show (string name)
	{
		GameObject top = name == null ? null : Engine.Find (name);
		if (name != null && top == null) {
			Console.WriteLine ("No active object " + name);
			return;
		}
		foreach (GameObject obj in Engine.Objects) {
			if (!obj.activeInHierarchy || (top != null && !obj.transform.IsChildOf (top.transform)) || obj.name == "[DOTween]") {
				continue;
			}
			Image image = obj.GetComponent<Image> ();
			Text text = obj.GetComponent<Text> ();
			string shown = Engine.PathOf (obj);
			if (text != null && text.enabled) {
				shown += " \"" + text.text + "\"";
			}
			if (image != null && image.enabled && image.sprite != null) {
				shown += " [" + image.sprite.name + "]";
			}
			if (image != null && image.fillAmount < 1) {
				shown += " fill " + image.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture);
			}
			Console.WriteLine (shown);
		}
	}
}
