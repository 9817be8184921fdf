/*
 * Moves the Player to this marker when its id matches the spawn id stored in Globals and scene
 * initialization is on, then deletes the marker in either case.
 */
using UnityEngine;

public class PlayerSpawn : MonoBehaviour {

    public int id;
	
	// Use this for initialization
	void Awake () {
        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();

        if (globals.playerStartSpawnId == id && globals.doSceneInitialization) {
            Transform player = GameObject.Find("Player").transform;
            player.position = transform.position;
            player.eulerAngles = globals.playerCurrentAngle;
        }
        Destroy(gameObject);
	}
}
