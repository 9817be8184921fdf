/*
 * Calls SetSnow on every physics step the player stays inside this trigger, which keeps the
 * player's snow slowdown alive for another 0.1 s.
 */
using UnityEngine;

public class DrivingSnow : MonoBehaviour {

	private DrivingPlayerMovement player;
	private DrivingManager manager;

	// Use this for initialization
	void Start () {
		GameObject driving = GameObject.Find ("Driving");
		player = driving.GetComponentInChildren<DrivingPlayerMovement> ();
	}

	private void OnTriggerStay2D(Collider2D otherCollider){
		if (otherCollider.gameObject == player.gameObject) {
			player.SetSnow ();
		}
	}

}
