using UnityEngine;

public class FenceBehaviour : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Only objects with SheepBehaviour are expected to hit the fence.
	/// </summary>
	void OnCollisionEnter2D (Collision2D other) {
		SheepBehaviour sb = other.gameObject.GetComponent<SheepBehaviour>();
		// Once Electrocuted is set, later contacts from the same sheep cost no extra life.
		if (!sb.Electrocuted) {
			sb.Electrocute();
			// Disguised wolves get shocked but never cost a life.
			if (!sb.DisguisedWolf) {
				GameObject.Find("/Game").GetComponent<GameBehaviour>().RemoveLife();
			}
		}
	}
}
