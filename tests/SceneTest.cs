using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the scene and runs its first frame as the host does; what the game writes is kept.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest () {
		Console.SetOut(output);
		MainScene.Load();
		Engine.Tick(0.02f);
	}

	protected static void Wait (float seconds) {
		for (int frames = (int)Math.Round(seconds / 0.02f); frames > 0; frames--) Engine.Tick(0.02f);
	}

	protected static void Click (string path) { Get<Button>(path).onClick.Invoke(); }

	protected static T Get<T> (string path) { return GameObject.Find(path).GetComponent<T>(); }

	/// <summary>
	/// Runs frames until the spawner sends a new sheep, and gives it.
	/// </summary>
	protected static SheepBehaviour NextSheep () {
		SheepBehaviour last = Newest();
		while (Newest() == last) Engine.Tick(0.02f);
		return Newest();
	}

	static SheepBehaviour Newest () {
		SheepBehaviour newest = null;
		foreach (Transform child in GameObject.Find("/Game/SheepSpawner").transform)
			newest = child.GetComponent<SheepBehaviour>() ?? newest;
		return newest;
	}

	/// <summary>
	/// Places the next sheep against the fence and lets it be shocked.
	/// </summary>
	protected static SheepBehaviour ShockNextSheep () {
		SheepBehaviour sheep = NextSheep();
		sheep.transform.position = new Vector3(3.4f, 0, 0);
		Wait(0.1f);
		return sheep;
	}

	protected static void LoseGame () {
		for (int i = 0; i < 3; i++) ShockNextSheep();
	}

	protected static string Score { get { return Get<Text>("/Menu/Game/Points/Text").text; } }
}
