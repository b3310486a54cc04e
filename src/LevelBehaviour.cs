/*
 * Holds the current level number and maps it to per-level tables: sheep goal, disguised-wolf
 * count, spawn interval and sheep speed. Levels 1 to 10 are defined; any other value prints a
 * message and returns -1. The tables are read on demand, so after NextLevel every getter returns
 * the new level's values.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBehaviour : MonoBehaviour {
	public int Current = 1;

	// Use this for initialization
	void Start () {
		LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();
		// Start also writes the initial "0/goal" counter into the game menu's points text, e.g.
		// "0/3" at level 1.
		GameObject.Find("/Menu/Game/Points/Text").GetComponent<Text>().text = "0/"+level.GetShavedSheepGoal();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public int GetShavedSheepGoal () {
		switch (Current) {
		case 1: return 3;
		case 2: return 4;
		case 3: return 5;
		case 4: return 6;
		case 5: return 8;
		case 6: return 10;
		case 7: return 13;
		case 8: return 16;
		case 9: return 20;
		case 10: return 25;
		default: print("Level "+Current+" not implemented yet"); return -1;
		}
	}

	/// <summary>
	/// This is the number of disguised wolves allowed at each level; levels 1 and 2 allow none, and
	/// level 10 allows 10.
	/// </summary>
	public int GetWolvesCount () {
		switch (Current) {
		case 1: return 0;
		case 2: return 0;
		case 3: return 1;
		case 4: return 1;
		case 5: return 2;
		case 6: return 3;
		case 7: return 4;
		case 8: return 4;
		case 9: return 6;
		case 10: return 10;
		default: print("Level "+Current+" not implemented yet"); return -1;
		}
	}

	/// <summary>
	/// Seconds between two sheep; lower means more sheep.
	/// </summary>
	public float GetSheepSpawnInterval () {
		switch (Current) {
		case 1: return 2.8f;
		case 2: return 2.5f;
		case 3: return 2f;
		case 4: return 2f;
		case 5: return 1.9f;
		case 6: return 1.9f;
		case 7: return 1.8f;
		case 8: return 1.7f;
		case 9: return 1.5f;
		case 10: return 1.5f;
		default: print("Level "+Current+" not implemented yet"); return -1;
		}
	}

	public float GetSheepSpeed () {
		switch (Current) {
		case 1: return 65;
		case 2: return 75;
		case 3: return 75;
		case 4: return 85;
		case 5: return 85;
		case 6: return 90;
		case 7: return 90;
		case 8: return 95;
		case 9: return 100;
		case 10: return 100;
		default: print("Level "+Current+" not implemented yet"); return -1;
		}
	}

	public void NextLevel () {
		Current += 1;
	}
}
