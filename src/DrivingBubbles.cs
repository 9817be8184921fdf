using UnityEngine;

/// <summary>
/// Counts down timeUntilSpawn, then spawns one shark at its position under the same parent and
/// destroys its own object, so each bubble yields a single shark.
/// </summary>
public class DrivingBubbles : MonoBehaviour {
	public float timeUntilSpawn;
	public GameObject DrivingSharkPrefab;

	void Update() {
		if(timeUntilSpawn <= 0) {
			GameObject go = Instantiate(DrivingSharkPrefab);
			go.transform.position = transform.position;
			DrivingShark drivingShark = go.GetComponent<DrivingShark>();
			drivingShark.transform.parent = transform.parent;

			Destroy(gameObject);
		} else {
			timeUntilSpawn -= Time.deltaTime;
		}
	}
}
