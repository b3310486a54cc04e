/*
 * Moves one sheep or disguised wolf. At start it gets a single push toward the world origin, then
 * drifts freely and turns to face its velocity. Electrocute plays the matching animation and sound
 * and makes the body kinematic for 0.8 seconds. After that, it restores the velocity and spin
 * saved at the moment of the shock.
 */
using UnityEngine;

public class SheepBehaviour : MonoBehaviour {
	public bool Electrocuted = false;
	public bool DisguisedWolf = false;
	/// <summary>
	/// The one push happens in Start, so SetMovementSpeed must be called before Start runs; later
	/// changes do not alter the motion.
	/// </summary>
	private float movementSpeed = 75f;
	private float recoveryTimeout = -1;
	private Vector2 savedVelocity;
	private float savedAngularVelocity;
	
	// Use this for initialization
	void Start () {
		Vector2 sheepPosition = new Vector2(transform.position.x, transform.position.y);
		Vector2 centerPosition = new Vector2(0, 0);
		Vector2 direction = (centerPosition-sheepPosition).normalized;
		GetComponent<Rigidbody2D>().AddForce (direction*movementSpeed);

		if (DisguisedWolf) {
			GetComponent<Animator>().Play("DisguisedWolfWalking");
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (!GetComponent<Rigidbody2D>().isKinematic) {
			Vector3 cur = GetComponent<Rigidbody2D>().velocity;
			// Minus 90 aligns the sprite's up axis with the motion, e.g. moving left (atan2 gives
			// 180) yields 90 degrees.
			float angle = Mathf.Atan2(cur.y,cur.x)*Mathf.Rad2Deg - 90f;
			Quaternion targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 10f * Time.deltaTime);
		}
		// While kinematic, the velocity-facing turn above is skipped, so the sheep holds its pose
		// until recovery.
		if (recoveryTimeout > 0) {
			recoveryTimeout -= Time.deltaTime;
			if (recoveryTimeout <= 0) {
				GetComponent<Rigidbody2D>().isKinematic = false;
				GetComponent<Rigidbody2D>().velocity = savedVelocity;
				GetComponent<Rigidbody2D>().angularVelocity = savedAngularVelocity;
			}
		}
	}

	public void Electrocute () {
		if (!DisguisedWolf) {
			GetComponent<Animator>().Play("SheepElectrocuted");
			GameObject.Find("/Sound").GetComponent<SoundBehaviour>().PlaySheepElectrocuted();
		} else {
			GetComponent<Animator>().Play("SheepDisguisedWolfElectrocuted");
			GameObject.Find("/Sound").GetComponent<SoundBehaviour>().PlaySheepDisguisedWolfElectrocuted();
		}

		Electrocuted = true;
		savedVelocity = GetComponent<Rigidbody2D>().velocity;
		savedAngularVelocity = GetComponent<Rigidbody2D>().angularVelocity;
		recoveryTimeout = 0.8f;
		GetComponent<Rigidbody2D>().isKinematic = true;
	}

	public void SetMovementSpeed (float movementSpeed) {
		this.movementSpeed = movementSpeed;
	}
}
