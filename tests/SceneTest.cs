using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the scene as the host does and drives it; what the game writes is kept.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter output = new StringWriter();
	static readonly Vector3 OutOfField = new Vector3(20, 0, 0);

	protected SceneTest () {
		Console.SetOut(output);
		MainScene.Load();
	}

	/// <summary>
	/// Taps Start on the given level and waits out the popup; the sheep sent meanwhile leave.
	/// </summary>
	protected static void StartGame (int level = 1) {
		Get<LevelBehaviour>("/Game/Level").Current = level;
		Engine.Tick(0.02f);
		Click("/Menu/Start/Button");
		Wait(2.1f);
		foreach (SheepBehaviour sheep in Sheep()) sheep.transform.position = OutOfField;
		Engine.Tick(0.02f);
	}

	protected static void Wait (float seconds) {
		for (int frames = (int)Math.Round(seconds / 0.02f); frames > 0; frames--) Engine.Tick(0.02f);
	}

	protected static void Click (string path) { Get<Button>(path).onClick.Invoke(); }

	protected static T Get<T> (string path) { return GameObject.Find(path).GetComponent<T>(); }

	protected static string Score { get { return Get<Text>("/Menu/Game/Points/Text").text; } }

	protected static List<SheepBehaviour> Sheep () {
		return GameObject.Find("/Game/SheepSpawner").transform.Cast<Transform>().Select(t => t.GetComponent<SheepBehaviour>()).Where(s => s != null).ToList();
	}

	protected int Count (string pattern) { return Regex.Matches(output.ToString(), pattern).Count; }

	/// <summary>
	/// Runs frames until the spawner sends a sheep (or a wolf) and it starts; the others leave the field.
	/// </summary>
	protected SheepBehaviour NextSheep (bool wolf = false) {
		while (true) {
			int spawned = Count("sound (Sheep|Wolf) ");
			while (Count("sound (Sheep|Wolf) ") == spawned) Engine.Tick(0.02f);
			SheepBehaviour sheep = Sheep().Last();
			Engine.Tick(0.02f);
			if (sheep.DisguisedWolf == wolf) return sheep;
			sheep.transform.position = OutOfField;
		}
	}

	/// <summary>
	/// Places the sheep on the palm, lets the hand take it and waits for the drop.
	/// </summary>
	protected static void Catch (SheepBehaviour sheep) {
		sheep.transform.position = GameObject.Find("/Game/Hand/Palm").transform.position;
		Engine.Tick(0.02f);
		Wait(0.6f);
	}

	/// <summary>
	/// Places the next sheep against the fence and lets it be shocked.
	/// </summary>
	protected SheepBehaviour ShockNextSheep (bool wolf = false) {
		SheepBehaviour sheep = NextSheep(wolf);
		sheep.transform.position = new Vector3(3.4f, 0, 0);
		Wait(0.1f);
		return sheep;
	}

	protected void LoseGame () {
		for (int i = 0; i < 3; i++) ShockNextSheep();
	}
}
