/*
 * Wires the game-over screen's buttons: one opens the store page, and the other resets the level
 * to 1, plays a click and restarts the game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameOverBehaviour : MonoBehaviour {
	public GameObject GooglePlayButton;

	// Use this for initialization
	void Start () {
		GooglePlayButton.SetActive(true);
		transform.Find("GooglePlay").GetComponent<Button>().onClick.AddListener( delegate {
		    Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shearmageddon");
		});

		transform.Find("PlayAgainButton").gameObject.GetComponent<Button>().onClick.AddListener(delegate {
			OnRestart();
		} );
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnRestart () {
		// The level is reset before GameBehaviour.Restart runs, so anything that reads Current
		// during the restart sees level 1.
		GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>().Current = 1;
		GameObject.Find("/Sound").GetComponent<SoundBehaviour>().PlayClick();
		GameObject.Find("/Game").GetComponent<GameBehaviour>().Restart();
	}
}
