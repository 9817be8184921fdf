using UnityEngine;

/// <summary>
/// A collectible that reacts when the object named Player enters its trigger: it plays a sound,
/// gives the player's movement one more upward move and removes itself. The coin marked isFirst
/// also starts the descent and the coin generator.
/// </summary>
public class DreamCoin : MonoBehaviour {
	public float timeToLive = 20f;
	public bool isFirst;
	public float speed;
	public float angle;
	
	private GameObject player;
	private bool isDestroyed;

	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3(0, 0, angle);
		player = GameObject.Find("Player");
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider) {
		// Destroy takes effect at the end of the frame, so this flag stops a second overlap in the
		// same frame from counting twice.
		if(isDestroyed) {
			return;
		}

		if(otherCollider.gameObject == player) {
			GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound("BountySuccess");
			player.GetComponent<PlayerMovementNoY>().AddMoveY();
			isDestroyed = true;
			Destroy(gameObject);
			if(isFirst) {
				player.GetComponent<PlayerMovementNoY>().StartDescent();
				FindObjectOfType<DreamCoinGenerator>().StartSpawning();
			}
		}
	}
}
