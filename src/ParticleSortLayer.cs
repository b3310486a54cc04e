using UnityEngine;

public class ParticleSortLayer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Order 1 draws these particles above renderers left at the default order 0 in the same
		// layer.
		GetComponent<ParticleSystemRenderer>().sortingOrder = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
