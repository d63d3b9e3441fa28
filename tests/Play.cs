using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// Runs the game as the example does: the example's scenes, the engine's frames and the player's actions.
static class Play
{
	// A new run of the game: its static state as when it loads; the saved settings kept, or none.
	public static void Start (bool keepPrefs = false)
	{
		Reset ();
		// A path with no file behind it loads as no saved settings.
		if (!keepPrefs) Engine.LoadPrefs (Path.Combine (Path.GetTempPath (), "no such prefs file"));
		Scenes.Add ();
		Engine.Start ("MainMenu");
		Engine.Frame ();
	}

	static Dictionary<FieldInfo, object> initial;

	// the game's static fields back to their values when it loaded
	public static void Reset ()
	{
		// The values are taken once, after every class constructor has run, so later runs start
		// from the values the game had when it loaded.
		if (initial == null) {
			initial = new Dictionary<FieldInfo, object> ();
			foreach (Type t in typeof (GameManagerScript).Assembly.GetTypes ()) {
				// An open generic type has no static field values to read or write.
				if (t.IsGenericTypeDefinition) continue;
				RuntimeHelpers.RunClassConstructor (t.TypeHandle);
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue (null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> p in initial) p.Key.SetValue (null, p.Value);
	}

	public static GameObject O (string name) { return Engine.Find (name); }
	public static T Get<T> (string name) where T : Component { return Engine.Find (name).GetComponent<T> (); }
	public static GameManagerScript GM { get { return Get<GameManagerScript> ("GameManager"); } }
	public static string Texture (string name) { return O (name).guiTexture.texture.name; }
	public static string Sprite (string name) { return O (name).GetComponent<SpriteRenderer> ().sprite.name; }
	public static string Text (string name) { return O (name).guiText.text; }
	/// <summary>
	/// This counts "name#1", "name#2" and so on up to the first gap, and a destroyed object counts
	/// as missing; none at all gives 0.
	/// </summary>
	public static int Count (string name) { int n = 0; while (O (name + "#" + (n + 1))) n++; return n; }

	public static void Click (params string[] names) { foreach (string name in names) Engine.Click (O (name)); }
	public static void Hit (string a, string b) { Engine.Hit (O (a), O (b)); }
	public static void Touch (string a, string b) { Engine.Touch (O (a), O (b)); }

	// In 1-03, brick k drops power-up k-1 and the paddle catches it.
	public static void Catch (int k)
	{
		Hit ("ball", "brick " + k);
		// k runs from 1 to 9 and picks index k-1.
		Touch ("PowerUp_" + new[] { "Gun", "Points", "Grow", "Bar", "Balls", "Lives", "Magnet", "MegaBalls", "LightningGun" }[k - 1], "paddle");
	}

	// the object's line of the screen listing
	public static string Shows (string name)
	{
		foreach (string line in Engine.Show ().Split ('\n'))
			if (line.TrimStart ().StartsWith (name + " (") || line.TrimStart ().StartsWith (name + " [")) return line;
		return null;
	}

	// From the main menu into the level, as the player goes: stage, section, level, PlayButton.
	public static void Enter (string level)
	{
		// For "1-07", n = 7 gives Stage1Button, "Stage 2" and "Level 2".
		int n = int.Parse (level.Substring (2));
		// The level is unlocked before the clicks, so PlayButton loads it instead of showing it as
		// locked.
		PlayerPrefs.SetInt ("unlocked" + level, 1);
		Click ("Play", "Stage" + level[0] + "Button", "Stage " + ((n - 1) / 5 + 1), "Level " + ((n - 1) % 5 + 1), "PlayButton");
		// 1.2 seconds covers the load, which comes about a second after PlayButton.
		Engine.Wait (1.2f);
	}

	// what the game writes to the console meanwhile
	public static string Log (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try { action (); }
		finally { Console.SetOut (console); }
		return log.ToString ();
	}
}
