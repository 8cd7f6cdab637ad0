using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: runs the Logo scene, or the scene its argument names (AdColony), then plays the
/// commands read from standard input, one a line: tap NAME, type NAME TEXT, wait SECONDS, look,
/// focus on|off, quit. With no input it runs the Logo scene until its first scene change.
/// </summary>
public static class Example {

	public static void Main(string[] args) {
		Scenes.Start("playerprefs.json", args.Length > 0 ? args[0] : "Logo");
		string line = Console.ReadLine();
		if (line == null) {
			RunLogo();
			return;
		}
		for (; line != null; line = Console.ReadLine()) {
			if (!Command(line.Trim())) return;
		}
	}

	private static void RunLogo() {
		for (int frame = 1; Application.loadedLevelName == "Logo"; frame++) {
			EngineHost.Frame();
			if (frame % 25 == 0 && Application.loadedLevelName == "Logo") {
				SingletonObject single = UnityEngine.Object.FindObjectOfType<SingletonObject>();
				Console.WriteLine("{0:0.0}s: logo mask alpha {1:0.00}, singleton children up {2}/{3}", EngineHost.time,
					EngineHost.Find("Mask").GetComponent<Image>().color.a, single.Current_Index, single.transform.childCount);
			}
		}
	}

	private static bool Command(string line) {
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		GameObject target = words.Length > 1 ? EngineHost.Find(words[1]) : null;
		switch (words.FirstOrDefault()) {
		case null:
			break;
		case "tap":
		case "type":
			if (target == null) {
				Console.WriteLine("no active object " + (words.Length > 1 ? words[1] : ""));
				break;
			}
			if (words[0] == "tap") Tap(words[1]);
			else target.GetComponent<Text>().text = words.Length > 2 ? words[2] : "";
			break;
		case "wait":
			EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "look":
			Look();
			break;
		case "focus":
			EngineHost.Focus(words[1] == "on");
			break;
		case "quit":
			EngineHost.Quit();
			return false;
		default:
			Console.WriteLine("commands: tap NAME, type NAME TEXT, wait SECONDS, look, focus on|off, quit");
			break;
		}
		return true;
	}

	/// <summary>A tap, then its frame; where it loads a scene, that scene's first frame too, before the player can tap in it.</summary>
	public static void Tap(string name) {
		string scene = Application.loadedLevelName;
		EngineHost.Tap(name);
		EngineHost.Frame();
		if (Application.loadedLevelName != scene) EngineHost.Frame();
	}

	private static void Look() {
		Console.WriteLine("scene: " + Application.loadedLevelName);
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) {
			if (text.text.Length > 0) Console.WriteLine("  " + text.gameObject.name + ": " + text.text.Replace("\n", " "));
		}
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>()) {
			Console.WriteLine("  [" + button.gameObject.name + "] " + (button.interactable ? "on" : "off"));
		}
	}
}
