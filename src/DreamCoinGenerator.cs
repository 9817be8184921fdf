using UnityEngine;

/// <summary>
/// Spawns coins near the player on a timer once StartSpawning is called, with a longer delay the
/// higher the player is.
/// </summary>
public class DreamCoinGenerator : MonoBehaviour {
	public GameObject DreamCoinPrefab;
	
	public float respawnTime;
	
	private float timeUntilRespawn;
	
	private Transform player;

	private bool isStarted;
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player").transform;
	}
	
	void FixedUpdate () {
		if(!isStarted) {
			return;
		}

		if(timeUntilRespawn <= 0) {
			GameObject go = Instantiate(DreamCoinPrefab);
			go.transform.position = transform.position;
			DreamCoin dreamCoin = go.GetComponent<DreamCoin>();
			dreamCoin.transform.parent = transform.parent;
			// A coin lands within two units above or below the player, at an x between -5 and 5.
			// If it falls within one unit of the player's x, it is shifted by one unit; for
			// example, player x 0.3 and a roll of 0.0 give x 1.0.
			float randomY = Random.Range(player.position.y + 2, player.position.y - 2);
			float randomX = Random.Range(-5f, 5f);
			if(Mathf.Abs(player.position.x - randomX) < 1.0f) {
				if(player.position.x > randomX) {
					randomX++;
				} else {
					randomX--;
				}
			}
			dreamCoin.transform.position = new Vector3(randomX, randomY);
			float timeModifier = 1f;
			// Heights below -5 keep the factor of 1. For example, respawnTime 2 at player y 0.5
			// gives factor 1.5 and a delay between 1.5 and 3 seconds.
			if(player.position.y >= 1) {
				timeModifier = 2;
			} else if(player.position.y >= 0) {
				timeModifier = 1.5f;
			} else if(player.position.y >= -1) {
				timeModifier = 1f;
			} else if(player.position.y >= -3) {
				timeModifier = 0.9f;
			} else if(player.position.y >= -5) {
				timeModifier = 0.8f;
			}
			timeUntilRespawn = Random.Range(0.5f * respawnTime, respawnTime) * timeModifier;
		} else {
			timeUntilRespawn -= Time.fixedDeltaTime;
		}
	}

	public void StartSpawning() {
		isStarted = true;
	}
}
