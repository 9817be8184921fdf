using UnityEngine;

/// <summary>
/// Repeatedly spawns bubble objects at its position under the same parent. Before each one,
/// including the first, it waits a fresh random time between spawnTimeMin and spawnTimeMax.
/// </summary>
public class DrivingBubblesGenerator : MonoBehaviour {
	public GameObject DrivingBubblesPrefab;
	public float spawnTimeMin;
	public float spawnTimeMax;

	private float timeUntilSpawn;

	void Start() {
		timeUntilSpawn = Random.Range(spawnTimeMin, spawnTimeMax);
	}

	void Update() {
		if(timeUntilSpawn <= 0) {
			GameObject go = Instantiate(DrivingBubblesPrefab);
			go.transform.position = transform.position;
			DrivingBubbles drivingBubbles = go.GetComponent<DrivingBubbles>();
			drivingBubbles.transform.parent = transform.parent;

			timeUntilSpawn = Random.Range(spawnTimeMin, spawnTimeMax);
		} else {
			timeUntilSpawn -= Time.deltaTime;
		}
	}
}
