using UnityEngine;

/// <summary>
/// When the driving player enters the trigger, records this transform as the manager's checkpoint.
/// Touching a later checkpoint overwrites it, and revisiting an earlier one records that one again.
/// </summary>
public class DrivingCheckpoint : MonoBehaviour {
	private GameObject player;
	private DrivingManager manager;

	void Start() {
		GameObject go = GameObject.Find("Driving");
		player = go.GetComponentInChildren<DrivingPlayerMovement>().gameObject;
		manager = go.GetComponentInChildren<DrivingManager>();
	}

	void OnTriggerEnter2D(Collider2D otherCollider) {
		if(otherCollider.gameObject == player) {
			manager.SetCheckpoint(transform);
		}
	}
}
