using UnityEngine;

/// <summary>
/// On each physics step, may spawn a firework above Hightown, more often the closer the player gets
/// to it.
/// </summary>
public class DreamFireworkGenerator : MonoBehaviour {
	public GameObject FireworkPrefab;
	
	public float chanceModifier;
	
	private Transform player;
	private Transform hightown;
	private float initialDistance;
	
	void Start() {
		player = GameObject.Find("Player").transform;
		hightown = GameObject.Find("Hightown").transform;
		initialDistance = Vector2.Distance(player.position, hightown.position);
	}

	void FixedUpdate () {
		float distanceToPlayer = Vector2.Distance(player.position, hightown.position);
		
		float distanceModifier = distanceToPlayer / initialDistance;
		
		// The roll is uniform up to the ratio of current to starting distance. At the start the
		// ratio is 1, giving a 3% chance per step; at half the distance the chance is 6%; at a
		// ratio of 0.03 or less, a firework spawns every step.
		if(Random.Range(0f, distanceModifier) < 0.03f) {
			GameObject go = Instantiate(FireworkPrefab);
			go.transform.parent = transform.parent;
			float randomY = Random.Range(hightown.position.y + 1, hightown.position.y + 3);
			// The integer overload excludes its upper bound, so x is a whole number from -5 to 4.
			int randomX = Random.Range(-5, 5);
			go.transform.position = new Vector3(randomX, randomY);
		}
	}
}
