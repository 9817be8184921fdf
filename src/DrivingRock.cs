/*
 * Moves a hazard straight along its local up at speed after Start turns it to angle. It destroys
 * itself after timeToLive seconds and sends the player back to the checkpoint on contact.
 * Movement, lifetime and the hit all pause once the player is finished.
 */
using UnityEngine;

public class DrivingRock : MonoBehaviour {

	public float speed;
	public float angle;
	public float timeToLive = 20f;
	private GameObject player;
	private DrivingManager manager;

	void Start () {
		transform.eulerAngles = new Vector3(0f, 0f, angle);
		player = GameObject.Find ("Driving").GetComponentInChildren<DrivingPlayerMovement> ().gameObject;
		manager = GameObject.Find ("Driving").GetComponentInChildren<DrivingManager> ();
	}
	
	void FixedUpdate () {
		if (manager.IsPlayerFinished) {
			return;
		}

		transform.Translate(0f, speed * Time.fixedDeltaTime, 0f);

		// Lifetime counts only in steps where the player is not finished.
		timeToLive -= Time.fixedDeltaTime;

		if (timeToLive <= 0f) {
			Destroy (gameObject);
		}

	}

	private void OnTriggerEnter2D(Collider2D otherCollider){
		if (manager.IsPlayerFinished) {
			return;
		}

		if (otherCollider.gameObject == player) {
			GameObject.Find ("Driving").GetComponentInChildren<DrivingManager> ().GoBackToCheckpoint ();
		}
	}
}
