// The start: does the host's part. It builds the game's scenes, loads the first one and runs
// frames on typed commands, one a line, printing what the game logs and what each command asks for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static readonly HashSet<string> printed = new HashSet<string> ();

	public static void Main (string[] args)
	{
		string scene = "MainMenu", prefs = "playerprefs.txt";
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--prefs" && i + 1 < args.Length)
				prefs = args [++i];
			else
				scene = args [i];
		}
		// The same line logged every frame is printed once per command.
		Host.Output = line => {
			if (printed.Add (line))
				Console.WriteLine (line);
		};
		Host.UsePrefsFile (prefs);
		Scenes.Register ();
		Host.Load (scene);
		Host.Frame ();
		string command;
		while (!Host.quit && (command = Console.ReadLine ()) != null) {
			printed.Clear ();
			Console.WriteLine ("> " + command);
			string[] words = command.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
				Console.WriteLine (Run (words));
		}
		// Settings are written on leaving, as the engine does when the app quits.
		PlayerPrefs.Save ();
	}

	static string Run (string[] w)
	{
		GameObject g = w.Length > 1 ? GameObject.Find (w [1]) : null;
		switch (w [0]) {
		case "wait":
			Host.Run (float.Parse (w [1], CultureInfo.InvariantCulture));
			return "time " + Time.time.ToString ("0.00");
		case "press":
			if (g == null || w.Length < 3)
				return "no active object " + (w.Length > 1 ? w [1] : "");
			if (g.GetComponents (typeof(MonoBehaviour)).Count (c => Host.Call ((MonoBehaviour)c, w [2])) == 0)
				return "no method " + w [2];
			return Step ("pressed " + w [1] + " " + w [2]);
		case "key":
			if (w [1] == "Fire1")
				Input.GiveButtonDown ("Fire1");
			else
				Input.GiveKeyUp (KeyCode.Escape);
			return Step ("key " + w [1]);
		case "touch":
			Input.HoldTouch (float.Parse (w [1], CultureInfo.InvariantCulture), float.Parse (w [2], CultureInfo.InvariantCulture));
			return Step ("touching " + w [1] + " " + w [2]);
		case "release":
			Input.ReleaseTouches ();
			return Step ("released");
		case "click":
			if (g == null)
				return "no active object " + w [1];
			Host.Send (g, "OnMouseUp");
			return Step ("clicked " + w [1]);
		case "destroy":
			if (g == null)
				return "no active object " + w [1];
			UnityEngine.Object.Destroy (g);
			return Step ("destroyed " + w [1]);
		case "show":
			g = Host.FindAny (w [1]);
			if (g == null)
				return "no object " + w [1];
			Text text = g.GetComponent<Text> ();
			return w [1] + (g.activeInHierarchy ? " active" : " inactive") + (text != null ? " text \"" + text.text + "\"" : "")
				+ " position " + g.transform.position + " scale " + g.transform.localScale;
		case "prefs":
			return string.Join ("\n", Host.SavedPrefs ().OrderBy (kv => kv.Key).Select (kv => kv.Key + " = " + kv.Value));
		}
		return "commands: wait SECONDS, press OBJECT METHOD, key Escape|Fire1, touch X Y, release, click OBJECT, destroy OBJECT, show OBJECT, prefs";
	}

	static string Step (string done)
	{
		int loads = Host.loads;
		Host.Frame ();
		// A new scene runs its first frame, as the engine draws it before the next input.
		if (Host.loads != loads)
			Host.Frame ();
		return done + ", scene " + Host.SceneName (Application.loadedLevel);
	}
}
