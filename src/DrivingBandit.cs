using UnityEngine;

/// <summary>
/// An enemy that turns toward the player and moves forward along its local y axis on each physics
/// step until the driving run is finished. Touching the player sends the player back to the last
/// checkpoint and removes every bandit under Driving, including this one.
/// </summary>
public class DrivingBandit : MonoBehaviour {
	public float speed;

	private GameObject player;

	private DrivingManager manager;

	void Start() {
		player = GameObject.Find("Driving").GetComponentInChildren<DrivingPlayerMovement>().gameObject;
		manager = GameObject.Find("Driving").GetComponentInChildren<DrivingManager>();
	}

	void FixedUpdate() {
		if(manager.IsPlayerFinished) {
			return;
		}
		Vector3 playerPosition = player.transform.position;
		playerPosition.z = -10f;
		Utils.LookAt(transform, playerPosition);
		transform.Translate(0, speed * Time.fixedDeltaTime, 0);
	}

	void OnTriggerEnter2D(Collider2D otherCollider) {
		if(manager.IsPlayerFinished) {
			return;
		}
		if(otherCollider.gameObject == player) {
			GameObject go = GameObject.Find("Driving");
			go.GetComponentInChildren<DrivingManager>().GoBackToCheckpoint();
			foreach(DrivingBandit band in go.transform.GetComponentsInChildren<DrivingBandit>()) {
				Destroy(band.gameObject);
			}
		}
	}
}
