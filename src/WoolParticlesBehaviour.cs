/*
 * Each ThrowWool call sets the wool particle emission rate to 20 for one second, after which
 * Update sets it back to zero. Restart stops the emission at once.
 */
using UnityEngine;

public class WoolParticlesBehaviour : MonoBehaviour {
	public float WoolThrowingDuration = -1;

	// Use this for initialization
	void Start () {
		GetComponent<ParticleSystem>().emissionRate = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (WoolThrowingDuration > 0) {
			WoolThrowingDuration -= Time.deltaTime;
			if (WoolThrowingDuration <= 0) {
				GetComponent<ParticleSystem>().emissionRate = 0;
			}
		}
	}

	public void ThrowWool () {
		GetComponent<ParticleSystem>().emissionRate = 20;
		WoolThrowingDuration = 1;
	}

	public void Restart () {
		WoolThrowingDuration = -1;
		GetComponent<ParticleSystem>().emissionRate = 0;
	}
}
