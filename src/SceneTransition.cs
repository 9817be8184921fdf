using UnityEngine;

/// <summary>
/// On player contact, saves the spawn id and current facing that PlayerSpawn and PlayerMovement
/// read in the new scene, then loads it by name.
/// </summary>
public class SceneTransition : MonoBehaviour {

    public string newSceneName;
    public int playerSpawnIdInNewScene;

    GameObject player;

	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player");
    }

    void OnTriggerEnter2D(Collider2D otherCollider) {
        if (otherCollider.gameObject == player) {
            Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
            globals.playerStartSpawnId = playerSpawnIdInNewScene;
            globals.playerCurrentAngle = player.transform.eulerAngles;

            MusicSFXManager sfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
            // The transition sound is started before the looping sound is stopped and the level
            // loads.
            sfxManager.PlaySound("SceneTransition");
            sfxManager.StopLoopingSound();

            //need to put the new scene name here, otherwise the saved location
            //will not work until the next time the player is in a new scene
            globals.currentSceneName = newSceneName;

            Application.LoadLevel(newSceneName);
        }
    }
}
