using UnityEngine;

/// <summary>
/// Spawns a bandit at its own position and passes on its speed whenever the cooldown has run out
/// and the player is within spawnFromDistance.
/// </summary>
public class DrivingBanditGenerator : MonoBehaviour {
	public float speed;
	public float respawnTime;
	public float spawnFromDistance;
	public GameObject DrivingBanditPrefab;
	
	private float timeUntilRespawn;
	private Transform player;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Driving").GetComponentInChildren<DrivingPlayerMovement>().transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(timeUntilRespawn <= 0 && Vector3.Distance(transform.position, player.position) < spawnFromDistance) {
			GameObject go = Instantiate(DrivingBanditPrefab);
			go.transform.position = transform.position;
			DrivingBandit drivingBandit = go.GetComponent<DrivingBandit>();
			drivingBandit.transform.parent = transform.parent;
			drivingBandit.speed = speed;
			timeUntilRespawn = respawnTime;
		} else {
			// This branch also runs while the player is too far away. The timer keeps falling
			// below zero, so a bandit appears as soon as the player comes into range.
			timeUntilRespawn -= Time.deltaTime;
		}
	}
}
