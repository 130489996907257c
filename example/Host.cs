using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game on the engine stand-in: loads the scene named on the command line, plays the
/// typed commands as input frames, and prints what the screen shows changing after each one.
/// </summary>
public static class Host {
	const string usage = "commands: space | shift | left N | right N | click X Y | hold X Y N | wait N | quit";
	static readonly Dictionary<GameObject, string> shown = new Dictionary<GameObject, string> ();
	static string falling = "";

	public static void Main (string[] args) {
		Scenes.Register ();
		Engine.onLoad = scene => Console.WriteLine ("scene " + scene);
		Engine.Load (args.Length > 0 ? args [0] : "title");
		Console.WriteLine (usage);
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			if (!Run (line))
				Console.WriteLine (usage);
			Show ();
		}
		Engine.Quit ();
	}

	/// <summary>Plays one command; false when it can't be read.</summary>
	public static bool Run (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var n = w.Skip (1).Select (s => int.TryParse (s, out var i) ? i : -1).ToArray ();
		if (n.Any (i => i < 0))
			return false;
		switch (w.FirstOrDefault () + "/" + n.Length) {
		case "space/0":
			Press (KeyCode.Space);
			return true;
		case "shift/0":
			Press (KeyCode.LeftShift);
			return true;
		case "left/1":
			Hold (KeyCode.LeftArrow, n [0]);
			return true;
		case "right/1":
			Hold (KeyCode.RightArrow, n [0]);
			return true;
		case "click/2":
			Mouse (n [0], n [1], 1);
			return true;
		case "hold/3":
			Mouse (n [0], n [1], n [2]);
			return true;
		case "wait/1":
			Frames (n [0]);
			return true;
		}
		return false;
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Step ();
	}

	static void Press (KeyCode key) {
		Hold (key, 1);
		Frames (1);
	}

	static void Hold (KeyCode key, int frames) {
		Input.held.Add (key);
		Frames (frames);
		Input.held.Remove (key);
	}

	/// <summary>The mouse held at a screen pixel for some frames, then released for one.</summary>
	static void Mouse (int x, int y, int frames) {
		Input.mousePosition = new Vector3 (x, y);
		Input.mouseHeld = true;
		Frames (frames);
		Input.mouseHeld = false;
		Frames (1);
	}

	/// <summary>Prints each scene object whose text, colour, place or visibility changed, and where the falling things are.</summary>
	static void Show () {
		var now = "";
		foreach (var g in Engine.Objects) {
			if (g.name.EndsWith ("(Clone)")) {
				now += " " + g.name.Replace ("(Clone)", "") + " " + g.transform.position;
				continue;
			}
			var text = g.GetComponent<Text> ();
			var player = g.GetComponent<Player> ();
			var state = !g.activeInHierarchy ? "hidden"
				: text != null ? "\"" + text.text + "\" " + text.color
				: player != null ? "at " + g.transform.position + " scale " + g.transform.localScale
				: "shown";
			if (shown.TryGetValue (g, out var before) ? before != state : state != "shown")
				Console.WriteLine (g.name + ": " + state);
			shown [g] = state;
		}
		if (now != falling)
			Console.WriteLine ("falling:" + (now == "" ? " none" : now));
		falling = now;
	}
}
