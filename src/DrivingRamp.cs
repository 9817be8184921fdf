/*
 * Starts a jump on the player by calling SetRamp when the player enters this trigger, unless the
 * manager reports the player finished; the player and manager are looked up once in Start under
 * "Driving".
 */
using UnityEngine;

public class DrivingRamp : MonoBehaviour {

	private GameObject player;
	private DrivingManager manager;

	private void Start(){
		player = GameObject.Find ("Driving").GetComponentInChildren<DrivingPlayerMovement> ().gameObject;
		manager = GameObject.Find ("Driving").GetComponentInChildren<DrivingManager> ();
	}

	private void OnTriggerEnter2D(Collider2D otherCollider){
		if (manager.IsPlayerFinished) {
			return;
		}

		if (otherCollider.gameObject == player) {
			player.GetComponent<DrivingPlayerMovement> ().SetRamp ();
		}
	}

}
