/*
 * Drives the player's hand. While Fire1 is held, it turns toward the pointer and plays its reach
 * animation. On release, a sheep touching the palm is destroyed and marked as caught. Half a
 * second later, DropItLikeItsHot scores it, or scores nothing for a disguised wolf. The Animator
 * bools Reach, CaughtSheep and CaughtDisguisedWolf carry this state, and the sheep spawner reads
 * CaughtDisguisedWolf.
 */
using UnityEngine;

public class HandBehaviour : MonoBehaviour {
	public float RotationSpeed = -1;
	public float SheepPickTimeout = -1;
	public float DropingTimeout = -1;
	private Quaternion targetRotation;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (DropingTimeout > 0) {
			DropingTimeout -= Time.deltaTime;
			if (DropingTimeout <= 0) {
				DropItLikeItsHot();
			}
		}
		if (GetComponent<Animator>()) {
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, RotationSpeed * Time.deltaTime);
			if (Input.GetButton("Fire1")) {
				Vector3 clickPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition); 
				// The angle is measured from the world origin, not from the hand; subtracting 90
				// turns the sprite's up axis toward the pointer, e.g. a click straight right
				// (angle 0) gives -90 degrees.
				float angle = Mathf.Atan2(clickPosition.y,clickPosition.x)*Mathf.Rad2Deg;
				targetRotation = Quaternion.Euler( new Vector3(0f,0f,angle-90f) );
				GetComponent<Animator>().SetBool("Reach", true);
			}
			else {
				GetComponent<Animator>().SetBool("Reach", false);
				GameObject palmObject = transform.Find("Palm").gameObject;
				Collider2D collider = palmObject.GetComponent<PalmBehaviour>().LastCollider;
				// The palm sets LastCollider only while Fire1 is up, and IsTouching rechecks that
				// the sheep still overlaps the palm at this moment.
				if (collider != null &&	collider.IsTouching(palmObject.GetComponent<Collider2D>())) {
					DropingTimeout = 0.5f;
					GetComponent<Animator>().SetBool("CaughtSheep", true);
					if (collider.GetComponent<SheepBehaviour>().DisguisedWolf)
						GetComponent<Animator>().SetBool("CaughtDisguisedWolf", true);
					else
						GetComponent<Animator>().SetBool("CaughtDisguisedWolf", false);
					Destroy(collider.gameObject);
					GetComponent<Animator>().CrossFade("HandMoveBackFull", 0.50f);
				}
			}
		}
	}

    void FixedUpdate() {

    }

	public void DropItLikeItsHot () {
		GameBehaviour game = GameObject.Find("/Game").GetComponent<GameBehaviour>();
		LevelBehaviour level = GameObject.Find("/Game/Level").GetComponent<LevelBehaviour>();

		if (!GetComponent<Animator>().GetBool("CaughtDisguisedWolf") && game.State == GameBehaviour.GameState.RUNNING) {
			int goal = level.GetShavedSheepGoal();
			int next = game.ShavedSheep+1;
			// next counts the sheep just caught, so reaching the goal ends the level instead of
			// adding it, e.g. with a goal of 3 and 2 already shaved, next is 3.
			if (next >= goal) {
				game.OnLevelFinished();
			}
			else {
				GameObject.Find("/Game").GetComponent<GameBehaviour>().AddShavedSheep();
			}
		}
		GetComponent<Animator>().SetBool("CaughtSheep", false);
		GameObject.Find("/Sound").GetComponent<SoundBehaviour>().PlayShearing();
	}

	public void Restart () {
		GetComponent<Animator>().SetBool("Reach", false);
		GetComponent<Animator>().SetBool("CaughtSheep", false);
		GetComponent<Animator>().SetBool("CaughtDisguisedWolf", false);
	}
}
