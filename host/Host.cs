// The host program: it does Unity's part and no more. It builds the scene of layouts.txt under one
// root (a UISprite on each object, a UILabel where the line says "label"), adds MainScript to the
// root and starts it, then reads "tap NAME" and "wait SECONDS" from standard input and prints the
// screen after each. At the end of input it calls OnApplicationQuit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using com.dornetro.unityLibraries.LS;

public class Host {
	public GameObject root = new GameObject("UI Root");
	private readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	public Host() {
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "layouts.txt"))) {
			string[] parts = line.Split(' ');
			int slash = parts[0].LastIndexOf('/');
			GameObject gameObject = new GameObject(parts[0].Substring(slash + 1));
			gameObject.transform.parent = slash < 0 ? root.transform : objects[parts[0].Substring(0, slash)].transform;
			if (parts.Length > 1 && parts[1] == "label") {
				gameObject.AddComponent<UILabel>();
			} else {
				gameObject.AddComponent<UISprite>().spriteName = gameObject.name;
			}
			objects[parts[0]] = gameObject;
		}
		root.AddComponent<MainScript>();
		root.SendMessage("Start");
	}

	/// <summary>Active in the hierarchy and, with its parents' positions, inside the 640 x 1136 screen.</summary>
	public static bool OnScreen(GameObject gameObject) {
		float x = 0, y = 0;
		for (Transform t = gameObject.transform; t != null; t = t.parent) {
			x += t.localPosition.x;
			y += t.localPosition.y;
		}
		return gameObject.activeInHierarchy && Math.Abs(x) <= 320 && Math.Abs(y) <= 568;
	}

	/// <summary>Taps the one object on screen whose path ends with the name; else says why not.</summary>
	public string Tap(string name) {
		List<string> found = new List<string>();
		foreach (KeyValuePair<string, GameObject> pair in objects) {
			if ((pair.Key == name || pair.Key.EndsWith("/" + name)) && OnScreen(pair.Value)) found.Add(pair.Key);
		}
		if (found.Count == 0) return "not on screen: " + name;
		if (found.Count > 1) return "which one? " + string.Join(", ", found);
		objects[found[0]].SendMessage("OnClick");
		return "tapped " + found[0];
	}

	public void Wait(float seconds) {
		Easing.Update(seconds);
	}

	public void Quit() {
		root.SendMessage("OnApplicationQuit");
	}

	/// <summary>Each active layout with its objects on screen: name, =sprite where it differs, the text shown.</summary>
	public string Screen() {
		StringBuilder screen = new StringBuilder();
		foreach (Transform layout in root.transform) {
			if (!layout.gameObject.activeSelf) continue;
			screen.Append("[" + layout.gameObject.name + "]");
			foreach (KeyValuePair<string, GameObject> pair in objects) {
				if (!pair.Key.StartsWith(layout.gameObject.name + "/") || !OnScreen(pair.Value)) continue;
				UILabel label = pair.Value.GetComponent<UILabel>();
				UISprite sprite = pair.Value.GetComponent<UISprite>();
				screen.Append(" " + pair.Value.name);
				if (label != null) screen.Append("「" + label.text + "」");
				if (sprite != null && sprite.spriteName != pair.Value.name) screen.Append("=" + sprite.spriteName);
				if (sprite != null && sprite.alpha < 1f) screen.Append("(alpha " + sprite.alpha.ToString("0.00") + ")");
			}
			screen.AppendLine();
		}
		return screen.ToString();
	}

	public static void Main() {
		Host host = new Host();
		Console.Write(host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] command = line.Trim().Split(' ', 2);
			if (command.Length < 2 || (command[0] != "tap" && command[0] != "wait")) continue;
			Console.WriteLine("> " + line.Trim());
			if (command[0] == "tap") {
				Console.WriteLine(host.Tap(command[1].Trim()));
			} else {
				host.Wait(float.Parse(command[1], System.Globalization.CultureInfo.InvariantCulture));
			}
			Console.Write(host.Screen());
		}
		host.Quit();
	}
}
