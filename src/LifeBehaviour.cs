using UnityEngine;
using UnityEngine.UI;

public class LifeBehaviour : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Only drives the animation; the life count lives in GameBehaviour.
	/// </summary>
	public void RemoveLife () {
		GetComponent<Animator>().SetBool("Live", false);
	}

	public void Restart () {
		GetComponent<Animator>().SetBool("Live", true);
	}

	/// <summary>
	/// Exactly zero lives triggers game over; a negative count would not.
	/// </summary>
	public void CheckIfGameOver () {
		GameBehaviour game = GameObject.Find("/Game").GetComponent<GameBehaviour>();
		if (game.Lives == 0) {
			game.OnGameOver();
		}
	}
}
