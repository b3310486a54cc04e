/*
 * Spawns sheep on a circle of radius 12 around the origin every SpawnInterval seconds, turning
 * some into disguised wolves while WolfLimit lasts. It also handles the hand's drop. A normal
 * catch schedules a shaved sheep after 1.5 s and a wool burst after 1 s. A caught wolf, when
 * shaved sheep are present, makes the wolf eat them all. SetLevelProperties supplies the interval,
 * wolf limit and sheep speed.
 */
using UnityEngine;

public class SheepSpawnerBehaviour : MonoBehaviour {
	public float SpawnInterval = -1;
	public int WolfLimit = -1;

	public float ShearingTimeout = -1;
	public float WoolThrowingTimeout = -1;

	private int initialWolfLimit = -1;
	private float spawnCounter = 0;
	private float sheepMovementSpeed = 0;

	// Use this for initialization
	void Start () {
		spawnCounter = SpawnInterval - 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		spawnCounter += Time.deltaTime;
		if (spawnCounter >= SpawnInterval) {
		    CreateSheep();
		}

		if (ShearingTimeout > 0) {
			ShearingTimeout -= Time.deltaTime;
			if (ShearingTimeout <= 0) {
	            CreateShavedSheep();
			}
		}

		if (WoolThrowingTimeout > 0) {
			WoolThrowingTimeout -= Time.deltaTime;
			if (WoolThrowingTimeout <= 0) {
				GameObject.Find("/Game/Fence/WoolParticles").GetComponent<WoolParticlesBehaviour>().ThrowWool();
			}
		}
	}

	public void SetLevelProperties (float spawnInterval, int wolfLimit, float sheepMovementSpeed) {
		SpawnInterval = spawnInterval;
		// Starting the counter half a second short of the interval makes the first sheep appear
		// 0.5 s later, e.g. an interval of 2.8 starts the counter at 2.3.
		spawnCounter = SpawnInterval - 0.5f;
		WolfLimit = wolfLimit;
		initialWolfLimit = wolfLimit;
		this.sheepMovementSpeed = sheepMovementSpeed;
	}

	Vector3 RandomPointOnCircleLine(Vector3 center,float distance){
		// The result is distance times a random unit vector in the xy plane, so the points lie
		// around the world origin.
		Vector3 vec = Quaternion.AngleAxis(Random.Range(0f, 360f), Vector3.forward)*Vector3.up;
		return vec*distance;
	}

	public void SpawnShavedSheep () {
		if(!GameObject.Find("/Game/Hand").GetComponent<Animator>().GetBool("CaughtDisguisedWolf")) {
            // A shaved sheep still pending from an earlier catch is created at once before the
            // timer restarts, so quick catches keep both.
            if (ShearingTimeout > 0) {
                CreateShavedSheep();
            }
			ShearingTimeout = 1.5f;
			WoolThrowingTimeout = 1f;
        } else if(GameObject.Find("/Game").GetComponent<GameBehaviour>().ShavedSheep > 0) {
			WolfEatSheep();
		}
    }

	public void WolfEatSheep() {
		GameObject.Find("/Game").GetComponent<GameBehaviour>().RemoveAllShavedSheep();

		// Restoring the wolf limit lets the level spawn its full number of wolves again.
		WolfLimit = initialWolfLimit;
		GameObject.Find("Sound").GetComponent<SoundBehaviour>().PlayCensored();
		GameObject censored = GameObject.Find("/Menu").transform.Find("Censored").gameObject;
		censored.SetActive(true);
		censored.GetComponent<CensoredBehaviour>().Timeout = 3f;

		// remove all shaved sheep
		GameObject objShaved = GameObject.Find("/Game/SheepSpawner/Shaved");
		foreach (Transform shaved in objShaved.transform) {
			Destroy(shaved.gameObject);
		}
	}

	public void CreateSheep () {
		bool makeWolf = false;
		if (WolfLimit > 0) {
		    float chance = Random.value;
			// Each spawn becomes a wolf with probability 0.2 until WolfLimit reaches zero.
			if (chance <= 0.2) {
				makeWolf = true;
				WolfLimit -= 1;
			}
		}
		spawnCounter = 0;
		GameObject sheep = Instantiate(Resources.Load("Game/SheepSpawner/Sheep/Sheep"), RandomPointOnCircleLine(new Vector3(0f,0f,0f),12.0f), Quaternion.identity) as GameObject;
		sheep.GetComponent<SheepBehaviour>().SetMovementSpeed(sheepMovementSpeed);
		if (! makeWolf) {
			GameObject.Find("/Sound").GetComponent<SoundBehaviour>().PlaySheep();
		} else {
			GameObject.Find("/Sound").GetComponent<SoundBehaviour>().PlayWolf();
			sheep.GetComponent<SheepBehaviour>().DisguisedWolf = true;
		}
		sheep.transform.SetParent(transform);
	}

	public void CreateShavedSheep () {
		GameObject shavedSheep = Instantiate(Resources.Load("Game/SheepSpawner/Sheep/ShavedSheep"), new Vector3(-2f,0f,0f), Quaternion.identity) as GameObject;
		// Layer 8 is the layer the code marks as the shaved layer.
		shavedSheep.layer = 8; // set shaved layer
		shavedSheep.transform.SetParent(transform.Find("Shaved"));
	}

	public void Restart () {
		ShearingTimeout = -1;
		WoolThrowingTimeout = -1;
	}
}
