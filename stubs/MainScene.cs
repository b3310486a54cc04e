// Stand-in for the game's scene and prefab files, which are not written: Load builds what they
// would hold, after clearing any earlier scene. The prefabs are kept out of the scene, where
// Resources.Load finds them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
	public static void Load () {
		Engine.Clear();

		GameObject handPrefab = Prefab("Game/Hand/Hand", typeof(HandBehaviour), typeof(Animator));
		handPrefab.GetComponent<HandBehaviour>().RotationSpeed = 5;
		Animator hand = handPrefab.GetComponent<Animator>();
		hand.state = "Idle";
		// These transitions and state behaviours are set in code here; in Unity they live in an
		// Animator Controller asset, and clip events live in animation clips, not in the scene.
		hand.transitions.Add(("HandMoveBackFull", "Idle", "CaughtSheep", false));
		hand.behaviours["HandMoveBackFull"] = new HandDropSheepBehaviour();
		GameObject palm = Make("Palm", handPrefab, typeof(PalmBehaviour));
		palm.transform.position = new Vector3(0, 4, 0);
		Circle(palm, 0.5f, true);
		Circle(Prefab("Game/SheepSpawner/Sheep/Sheep", typeof(SheepBehaviour), typeof(Rigidbody2D), typeof(Animator)), 0.5f, false);
		Prefab("Game/SheepSpawner/Sheep/ShavedSheep");

		Make("Main Camera", null, typeof(Camera));
		GameObject game = Make("Game", null, typeof(GameBehaviour));
		game.GetComponent<GameBehaviour>().Lives = 3;
		Circle(game, 13, true);
		Make("Level", game, typeof(LevelBehaviour));
		Make("Shaved", Make("SheepSpawner", game, typeof(SheepSpawnerBehaviour)));
		GameObject fence = Make("Fence", game, typeof(FenceBehaviour));
		Circle(fence, 3, false);
		Make("WoolParticles", fence, typeof(ParticleSystem), typeof(ParticleSystemRenderer), typeof(WoolParticlesBehaviour), typeof(ParticleSortLayer));
		GameObject gameHand = UnityEngine.Object.Instantiate(handPrefab);
		gameHand.name = "Hand";
		gameHand.transform.SetParent(game.transform);

		Make("Background", null);
		GameObject menu = Make("Menu", null);
		GameObject start = Make("Start", menu, typeof(StartBehaviour));
		Make("Button", start, typeof(Button));
		start.GetComponent<StartBehaviour>().GooglePlayButton = Make("GooglePlay", start, typeof(Button));
		GameObject menuGame = Make("Game", menu);
		Make("Text", Make("Points", menuGame), typeof(Text));
		GameObject lives = Make("Lives", menuGame);
		for (int i = 1; i <= 3; i++) {
			Animator life = Make("Life" + i, lives, typeof(LifeBehaviour), typeof(Animator)).GetComponent<Animator>();
			life.state = "Live";
			life.SetBool("Live", true);
			life.transitions.Add(("Live", "Lost", "Live", false));
			life.transitions.Add(("Lost", "Live", "Live", true));
			life.clipEvents["Lost"] = "CheckIfGameOver";
		}
		GameObject level = Make("Level", menu, typeof(LevelMenuBehaviour));
		Make("Text", level, typeof(Text));
		Make("Shadow", level, typeof(Text));
		Make("Text", Make("Points", level), typeof(Text));
		GameObject gameOver = Make("GameOver", menu, typeof(GameOverBehaviour));
		gameOver.GetComponent<GameOverBehaviour>().GooglePlayButton = Make("GooglePlay", gameOver, typeof(Button));
		Make("PlayAgainButton", gameOver, typeof(Button));
		gameOver.SetActive(false);
		Make("GameFinished", menu).SetActive(false);
		Make("Censored", menu, typeof(CensoredBehaviour)).SetActive(false);

		GameObject sound = Make("Sound", null, typeof(SoundBehaviour));
		foreach (string name in new[] { "SheepElectrocuted", "SheepDisguisedWolfElectrocuted", "Sheep", "Wolf", "Click", "Shearing", "Censored", "CollectPoints" })
			Make(name, sound, typeof(AudioSource));
	}

	static GameObject Make (string name, GameObject parent, params Type[] components) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		foreach (Type component in components) go.AddComponent(component);
		return go;
	}

	static GameObject Prefab (string path, params Type[] components) {
		GameObject go = Make(path.Substring(path.LastIndexOf('/') + 1), null, components);
		Engine.roots.Remove(go.transform);
		Resources.prefabs[path] = go;
		return go;
	}

	static void Circle (GameObject go, float radius, bool isTrigger) {
		Collider2D collider = go.AddComponent<Collider2D>();
		collider.radius = radius;
		collider.isTrigger = isTrigger;
	}
}
