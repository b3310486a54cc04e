// The start: plays the engine's part. Loads the scene, runs one frame, then turns typed lines into
// the player's input, running 50 frames a second of game time. It holds no game rule.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Game time per frame, 50 frames a second; "wait" rounds seconds to whole frames, so "wait 1"
	/// runs 50 Ticks and "wait 0.01" rounds 0.5 to even and runs none.
	/// </summary>
	const float FrameTime = 0.02f;

	public static void Main () {
		MainScene.Load();
		// This first frame runs every active behaviour's Start before the first command is read.
		Engine.Tick(FrameTime);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				Run(words);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("usage: click PATH | press X Y | release | wait SECONDS | show");
			}
		}
	}

	static void Run (string[] words) {
		switch (words.Length == 0 ? "" : words[0]) {
		case "":
			break;
		case "click":
			GameObject target = GameObject.Find(words[1]);
			// Find sees only active objects, and an object without a Button is reported like a
			// missing one.
			Button button = target == null ? null : target.GetComponent<Button>();
			if (button == null) Console.WriteLine("no active button at " + words[1]);
			else button.onClick.Invoke();
			break;
		case "press":
			// Fire1 stays held until "release"; the pointer's z is 0.
			Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
			Input.fire1 = true;
			break;
		case "release":
			Input.fire1 = false;
			break;
		case "wait":
			for (int frames = (int)Math.Round(Number(words[1]) / FrameTime); frames > 0; frames--) Engine.Tick(FrameTime);
			break;
		case "show":
			foreach (Transform root in Engine.roots) Show(root, "");
			break;
		default:
			throw new FormatException();
		}
	}

	static float Number (string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static void Show (Transform t, string indent) {
		// An inactive object hides its whole subtree.
		if (!t.gameObject.activeSelf) return;
		Text text = t.GetComponent<Text>();
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} ({2:0.00}, {3:0.00}){4}",
			indent, t.name, t.position.x, t.position.y, text == null ? "" : " \"" + text.text + "\""));
		foreach (Transform child in t) Show(child, indent + "  ");
	}
}
