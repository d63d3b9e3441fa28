/*
 * Drives the game from a console. Main loads settings from a file and registers every scene
 * through Scenes.Add before Engine.Start asks for MainMenu by name. It then runs one frame, prints
 * the screen, and reads commands line by line. Words splits each line, and Run checks the argument
 * count before passing the command to an Engine call. Settings are written back to the same file
 * on both ways out of the loop: when input ends, or when quit sets Engine.quit.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The start: plays the engine's part. It loads the saved settings, opens MainMenu and prints the screen,
// then runs the player's commands from standard input, one a line, each followed by a frame.
public static class Program
{
	public static void Main (string[] args)
	{
		// The settings path is the first argument, or PlayerPrefs.txt when none is given; the same
		// path is used for loading and saving.
		string prefsFile = args.Length > 0 ? args[0] : "PlayerPrefs.txt";
		Engine.LoadPrefs (prefsFile);
		Scenes.Add ();
		Engine.Start ("MainMenu");
		Engine.Frame ();
		Console.Write (Engine.Show ());
		string line;
		// ReadLine gives null at end of input. A blank line gives no words and is skipped without
		// running a frame.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			List<string> words = Words (line);
			if (words.Count > 0) Run (words);
		}
		Engine.SavePrefs (prefsFile);
	}

	static void Run (List<string> w)
	{
		string command = w[0];
		// Expected arguments are 0 for show, prefs and quit, and 2 for axis, hit, touch and leave.
		// Anything else, unknown words included, expects 1. So "foo" alone prints the usage line,
		// while "foo x" reaches the default case.
		int arguments = command == "show" || command == "prefs" || command == "quit" ? 0
			: command == "axis" || command == "hit" || command == "touch" || command == "leave" ? 2 : 1;
		if (w.Count != arguments + 1) {
			Console.WriteLine ("commands: show, click NAME, hover NAME, press BUTTON, axis NAME VALUE, hit A B, touch A B, leave A B, wait SECONDS, prefs, quit");
			return;
		}
		float number;
		switch (command) {
		// The screen is printed before the frame runs, so it shows the state left by the previous
		// command.
		case "show": Console.Write (Engine.Show ()); Engine.Frame (); break;
		case "prefs": Console.Write (Engine.Prefs ()); Engine.Frame (); break;
		case "quit": Engine.quit = true; break;
		case "press": Engine.Press (w[1]); break;
		case "click":
			// A name that finds an object is clicked directly. Otherwise ClickLabel gets a try,
			// and the name is reported missing only when ClickLabel returns false.
			if (Engine.Find (w[1])) Engine.Click (Engine.Find (w[1]));
			else if (!Engine.ClickLabel (w[1])) Console.WriteLine ("no such object: " + w[1]);
			break;
		case "axis":
			// The invariant culture makes "0.5" parse the same whatever the machine's locale; wait
			// parses its number the same way.
			if (float.TryParse (w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) Engine.Axis (w[1], number);
			else Console.WriteLine ("not a number: " + w[2]);
			break;
		case "wait":
			if (float.TryParse (w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) Engine.Wait (number);
			else Console.WriteLine ("not a number: " + w[1]);
			break;
		default:
			// b is looked up only for two-argument commands; for hover and unknown commands it
			// stays null.
			GameObject a = Engine.Find (w[1]), b = arguments == 2 ? Engine.Find (w[2]) : null;
			// The message names the first argument when that is missing, else the second. An
			// unknown command is reported as unknown only when its argument names an object.
			if (!a || (arguments == 2 && !b)) Console.WriteLine ("no such object: " + (a ? w[2] : w[1]));
			else if (command == "hover") Engine.Hover (a);
			else if (command == "hit") Engine.Hit (a, b);
			else if (command == "touch") Engine.Touch (a, b);
			else if (command == "leave") Engine.Leave (a, b);
			else Console.WriteLine ("unknown command: " + command);
			break;
		}
	}

	// words split by spaces; a name with spaces goes in quotes
	static List<string> Words (string line)
	{
		List<string> words = new List<string> ();
		string word = null;
		bool quoted = false;
		foreach (char c in line) {
			// A quote toggles quoting and starts a word even if nothing follows, so "" gives an
			// empty word. Example: click "brick 1" gives click and brick 1. Repeated spaces
			// outside quotes add nothing, because word is null between words.
			if (c == '"') { quoted = !quoted; word = word ?? ""; }
			else if (c == ' ' && !quoted) { if (word != null) words.Add (word); word = null; }
			else word = (word ?? "") + c;
		}
		if (word != null) words.Add (word);
		return words;
	}
}
