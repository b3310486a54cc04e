using UnityEngine;

public class CensoredBehaviour : MonoBehaviour {
	public float Timeout = -1;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Hides itself once Timeout, set by the caller, runs out.
		if (Timeout > 0) {
			Timeout -= Time.deltaTime;
			if (Timeout <= 0) {
				gameObject.SetActive(false);
			}
		}
	}
}
