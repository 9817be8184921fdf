using UnityEngine;

/// <summary>
/// Tells the manager the player has finished when the object named DrivingPlayer enters the
/// trigger. It ignores entries once the manager reports the run finished.
/// </summary>
public class DrivingMissionExit : MonoBehaviour {
	private GameObject player;
	private DrivingManager manager;
	
	void Start() {
		player = GameObject.Find("DrivingPlayer");
		manager = GameObject.Find("Driving").GetComponentInChildren<DrivingManager>();
	}

	void OnTriggerEnter2D(Collider2D otherCollider) {
		if(manager.IsPlayerFinished) {
			return;
		}

		if(otherCollider.gameObject == player) {
			manager.PlayerFinished();
		}
	}
}
