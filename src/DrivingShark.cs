/*
 * Turns toward the player's position once in Start, then moves forward at speed until timeToLive
 * runs out. It pauses while the player is finished. When it touches the player while the player is
 * not jumping, it sends the player back to the checkpoint and destroys every DrivingBubbles and
 * DrivingShark under "Driving", itself included.
 */
using UnityEngine;

public class DrivingShark : MonoBehaviour {

	public float speed;
	public float timeToLive;
	private GameObject player;
	private DrivingManager manager;

	void Start () {
		player = GameObject.Find ("Driving").GetComponentInChildren<DrivingPlayerMovement> ().gameObject;
		manager = GameObject.Find ("Driving").GetComponentInChildren<DrivingManager> ();

		Vector3 playerPos;
		playerPos.x = player.transform.position.x;
		playerPos.y = player.transform.position.y;
		playerPos.z = -10f;
		Utils.LookAt (transform, playerPos);
	}
	
	void FixedUpdate () {
		if (manager.IsPlayerFinished) {
			return;
		}

		transform.Translate(0f, speed * Time.fixedDeltaTime, 0f);

		timeToLive -= Time.fixedDeltaTime;

		if (timeToLive <= 0f) {
			Destroy (gameObject);
		}

	}

	void OnTriggerEnter2D(Collider2D otherCollider){
		if (manager.IsPlayerFinished) {
			return;
		}

		if (otherCollider.gameObject == player) {
			// A jumping player passes over sharks without being hit.
			if (player.GetComponent<DrivingPlayerMovement> ().isFlyingForTime <= 0f) {
				GameObject driving = GameObject.Find ("Driving");
				driving.GetComponentInChildren<DrivingManager> ().GoBackToCheckpoint ();

				DrivingBubbles[] bubblesScripts = driving.GetComponentsInChildren<DrivingBubbles> ();
				foreach (var bubble in bubblesScripts) {
					Destroy (bubble.gameObject);
				}

				DrivingShark[] sharkScripts = driving.GetComponentsInChildren<DrivingShark> ();
				foreach (var shark in sharkScripts) {
					Destroy (shark.gameObject);
				}
			}
		}
	}

}
