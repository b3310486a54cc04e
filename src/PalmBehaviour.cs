using UnityEngine;

public class PalmBehaviour : MonoBehaviour {
    /// <summary>
    /// Kept only while Fire1 is up and the sheep is not electrocuted, so HandBehaviour reads the
    /// last valid target on release.
    /// </summary>
    public Collider2D LastCollider = null;
	public float DropingTimeout = -1;

	// Use this for initialization
	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
	}

	void OnTriggerStay2D (Collider2D other) {
		// Every trigger entering the palm must carry SheepBehaviour.
		if (!Input.GetButton("Fire1") && !other.GetComponent<SheepBehaviour>().Electrocuted) {
			LastCollider = other;
		}
	}

	public void Restart () {
		DropingTimeout = -1;
	}
}
