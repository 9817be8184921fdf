/*
 * Spawns a DrivingRock at this position every respawnTime seconds, under the same parent, with
 * this generator's angle and speed.
 */
using UnityEngine;

public class DrivingRockGenerator : MonoBehaviour {

	public float speed;
	public float angle;
	public float respawnTime;
	public GameObject DrivingRockPrefab;

	private float timeUntilRespawn;

	void Update() {
		// timeUntilRespawn starts at zero, so the first rock spawns on the first frame.
		if (timeUntilRespawn <= 0f) {
			GameObject newRockObj = (GameObject)Instantiate(DrivingRockPrefab);
			newRockObj.transform.position = transform.position;
			DrivingRock newRock = newRockObj.GetComponent<DrivingRock>();
			newRock.transform.parent = transform.parent;
			// Set before the rock's Start runs, so Start uses this angle.
			newRock.angle = angle;
			newRock.speed = speed;
			timeUntilRespawn = respawnTime;
		} else {
			timeUntilRespawn -= Time.deltaTime;
		}
	}

}
