/*
 * Shows a "Level N" banner with the level's 0/goal counter for two seconds and hides the in-game
 * points display meanwhile. When the timer ends, it restores the points, hides itself and sets the
 * game state to RUNNING.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelMenuBehaviour : MonoBehaviour {
	private GameObject game;
	private GameObject points;
	/// <summary>
	/// -1 means no countdown, because Update only counts down positive values.
	/// </summary>
	private float PopupTimeout = -1;

	// Use this for initialization
	void Start () {
		points = GameObject.Find("/Menu/Game/Points");
	}
	
	// Update is called once per frame
	void Update () {
		if (PopupTimeout > 0) {
			PopupTimeout -= Time.deltaTime;
			if (PopupTimeout <= 0) {
				points.SetActive(true);
				gameObject.SetActive (false);
				GameObject.Find("/Game").GetComponent<GameBehaviour>().State = GameBehaviour.GameState.RUNNING;
			}
		}
	}

	public void Show () {
		gameObject.SetActive(true);

		LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();
		points.SetActive(false);
		
		int levelNumber = level.Current;
		transform.Find( "Points" ).Find("Text").GetComponent<Text>().text = "0/"+level.GetShavedSheepGoal();
		transform.Find("Text").GetComponent<Text>().text = "Level "+levelNumber;
		transform.Find("Shadow").GetComponent<Text>().text = "Level "+levelNumber;

		PopupTimeout = 2f;
	}
}
