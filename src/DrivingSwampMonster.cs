/*
 * Wanders and sends the player back to the checkpoint on contact. FixedUpdate moves it forward,
 * and LateUpdate runs down a timer and turns it at random when the timer passes zero. Any trigger
 * or collision with something other than the player sets hitWall, so the next LateUpdate flips it
 * 180 degrees. The player only pauses forward movement and the player hit; the turning goes on.
 */
using UnityEngine;

public class DrivingSwampMonster : MonoBehaviour {

	public float speed;
	private GameObject player;
	private DrivingManager manager;
	[HideInInspector]
	public bool hitWall;
	private double wanderTimeToMove;

	void Start () {
		player = GameObject.Find ("Driving").GetComponentInChildren<DrivingPlayerMovement> ().gameObject;
		manager = GameObject.Find ("Driving").GetComponentInChildren<DrivingManager> ();
	}

	void LateUpdate() {
		// The timer drops by speed times elapsed time, so faster monsters turn more often; at
		// speed 2 a timer of 4 lasts 2 s.
		wanderTimeToMove -= speed * Time.deltaTime;
		if (hitWall) {
			wanderTimeToMove = Random.Range (2f, 6f);

			transform.Rotate (0f, 0f, 180f, Space.Self);
		}
		if (wanderTimeToMove < 0d) {
			wanderTimeToMove = Random.Range (2f, 6f);

			// The integer overload excludes its upper bound, so turns range from 0 to 359 degrees.
			int randomRotate = Random.Range (0, 360);
			transform.Rotate (0f, 0f, randomRotate, Space.World);
		}

		// Cleared every frame, so several hits in one frame cause a single flip.
		hitWall = false;
	}
	
	void FixedUpdate () {
		if (manager.IsPlayerFinished) {
			return;
		}

		transform.Translate(0f, speed * Time.fixedDeltaTime, 0f);
	}

	void OnTriggerEnter2D(Collider2D otherCollider){
		if (otherCollider.gameObject == player) {
			if (manager.IsPlayerFinished) {
				return;
			}
			
			GameObject driving = GameObject.Find ("Driving");
			driving.GetComponentInChildren<DrivingManager> ().GoBackToCheckpoint ();
		} else {
			hitWall = true;
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject == player) {
			if (manager.IsPlayerFinished) {
				return;
			}

			GameObject driving = GameObject.Find ("Driving");
			driving.GetComponentInChildren<DrivingManager> ().GoBackToCheckpoint ();
		} else {
			hitWall = true;
		}
	}
}
