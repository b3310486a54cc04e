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

	protected static string Score { get { return Get<Text>("/Menu/Game/Points/Text").text; } }
}
