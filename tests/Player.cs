using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays through the host as a person would: taps by name, and reads the screen and the game's state.
/// Each new player gets its own save and point-server files, and the game state of a fresh process.
/// </summary>
public class Player {
	public Host host;
	public StringWriter output = new StringWriter();

	public Player(bool restart = false) {
		if (!restart) {
			string folder = Directory.CreateTempSubdirectory("game").FullName;
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(folder, "prefs.txt"));
			Environment.SetEnvironmentVariable("POINT_SERVER_FILE", Path.Combine(folder, "points.txt"));
		}
		Environment.SetEnvironmentVariable("POINT_SERVER_DOWN", null);
		Globals.NewGame();
		foreach (string key in Globals.coinFlags.Keys.ToList()) Globals.coinFlags[key] = false;
		foreach (string key in Globals.analytics.Keys.ToList()) Globals.analytics[key] = false;
		Globals.coinCount["hintCoin"] = 0;
		Console.SetOut(output);
		host = new Host();
	}

	/// <summary>A new player that continues in a room with these flags set and these items in the bag.</summary>
	public static Player In(int area, int room, string flags = "", params int[] items) {
		Player player = new Player();
		Globals.flags["openingEvent"] = true;
		Globals.flags["tutorial"] = true;
		foreach (string flag in flags.Split(' ', StringSplitOptions.RemoveEmptyEntries)) Globals.flags[flag] = true;
		items.CopyTo(Globals.itemBag, 0);
		Globals.nowArea = area;
		Globals.nowRoom = room;
		Globals.Save();
		return player.Tap("title_continue").Done();
	}

	public Player Tap(params string[] names) {
		foreach (string name in names) Assert.StartsWith("tapped", host.Tap(name));
		return this;
	}

	public Player Taps(string name, int times) {
		for (int i = 0; i < times; i++) Tap(name);
		return this;
	}

	/// <summary>Taps through the running event to its end.</summary>
	public Player Done() {
		for (int i = 0; i < 50 && Control.subLayouts["Event"].activeSelf; i++) Tap("event_tap");
		Assert.False(Control.subLayouts["Event"].activeSelf);
		return this;
	}

	/// <summary>Selects an item in the item bar.</summary>
	public Player Select(int item) {
		return Tap("item" + (Array.IndexOf(Globals.itemBag, item) + 1));
	}

	public GameObject Object(string path) {
		return host.root.transform.Find(path).gameObject;
	}

	public bool Shown(string path) {
		return Host.OnScreen(Object(path));
	}

	public string Sprite(string path) {
		return Object(path).GetComponent<UISprite>().spriteName;
	}

	/// <summary>The message on screen: window text, then face where one shows.</summary>
	public string Message {
		get {
			foreach (string window in new[] { "message", "story" }) {
				if (Shown("Event/" + window)) {
					string face = Shown("Event/" + window + "/" + window + "_face") ? "@ " + Sprite("Event/" + window + "/" + window + "_face") : "@";
					return Object("Event/" + window + "/" + window + "_text").GetComponent<UILabel>().text + face;
				}
			}
			return null;
		}
	}

	public string[] Layouts {
		get { return Control.subLayouts.Where(pair => pair.Value.activeSelf).Select(pair => pair.Key).ToArray(); }
	}
}
