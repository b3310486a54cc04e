/*
 * Plays game sound effects, each from the AudioSource on a child object looked up by name under
 * this transform on every call, with nothing cached.
 */
using UnityEngine;

public class SoundBehaviour : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void PlaySheepElectrocuted() {
		// Each child name must exist under this transform with an AudioSource on it, or the call
		// throws.
		this.transform.Find ("SheepElectrocuted").GetComponent<AudioSource>().Play();
	}

	public void PlaySheepDisguisedWolfElectrocuted() {
		this.transform.Find ("SheepDisguisedWolfElectrocuted").GetComponent<AudioSource>().Play();
	}

	public void PlaySheep() {
		// Pitch is drawn between 0.8 and 1.2 on each call and left on the source, so it stays set
		// until the next call.
		float rand = Random.Range(0.8f, 1.2f);
		this.transform.Find ("Sheep").GetComponent<AudioSource>().pitch = rand;
		this.transform.Find ("Sheep").GetComponent<AudioSource>().Play();
	}
	
	public void PlayWolf() {
		this.transform.Find ("Wolf").GetComponent<AudioSource>().Play();
	}
	
	public void PlayClick() {
		this.transform.Find ("Click").GetComponent<AudioSource>().Play();
	}
	
	public void PlayShearing() {
		this.transform.Find ("Shearing").GetComponent<AudioSource>().Play();
	}
	
	public void PlayCensored() {
		this.transform.Find ("Censored").GetComponent<AudioSource>().Play();
	}
	
	public void PlayCollectPoints() {
		this.transform.Find ("CollectPoints").GetComponent<AudioSource>().Play();
	}
}
