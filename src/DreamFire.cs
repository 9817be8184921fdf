using UnityEngine;

/// <summary>
/// Starts a looping fire sound and destroys every non-player object that enters its trigger. After
/// six such objects, it sets spawn id 8 and scene name title in Globals and loads the 3-clearing
/// level.
/// </summary>
public class DreamFire : MonoBehaviour {
	private GameObject player;
	private int objectsLeftToDestroy = 6;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
		GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlayLoopingSound("FireBurning");
	}
	
	void OnTriggerEnter2D(Collider2D otherCollider) {
		if(otherCollider.gameObject != player) {
			Destroy(otherCollider.gameObject);
			objectsLeftToDestroy--;
			if(objectsLeftToDestroy <= 0) {
				Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
				globals.playerStartSpawnId = 8;
				globals.currentSceneName = "title";
				Application.LoadLevel("3-clearing");
			}
		}
	}
}
