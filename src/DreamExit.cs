using UnityEngine;

/// <summary>
/// When the player enters the trigger, sets the spawn point id to -1 and loads the camp barracks
/// scene through Globals. The flag makes this happen only once.
/// </summary>
public class DreamExit : MonoBehaviour {
	private GameObject player;
	private bool isPlayerFinished;
	
	void Start() {
		player = GameObject.Find("Player");
	}

	void OnTriggerEnter2D(Collider2D otherCollider) {
		if(isPlayerFinished) {
			return;
		}

		if(otherCollider.gameObject == player) {
			isPlayerFinished = true;
			Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
			globals.playerStartSpawnId = -1;
			globals.LoadScene("camp barracks");
		}
	}
}
