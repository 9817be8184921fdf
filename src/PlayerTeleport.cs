/*
 * Teleports the player to a destination object a quarter second after it enters this trigger,
 * covering the jump with a fade prefab placed on the map or driving UI. OnTriggerEnter2D starts
 * the timer and the fade, and Update counts the timer down, then moves the player and snaps the
 * camera to the destination while keeping the camera's depth.
 */
using UnityEngine;

public class PlayerTeleport : MonoBehaviour {

    GameObject player;
    GameObject playerCamera;

    public GameObject destination;
    public GameObject teleportFadePrefab;

    bool isTeleporting;
    /// <summary>
    /// Set again on each entry, so every teleport waits out the fade.
    /// </summary>
    float timeToTeleport = 0.25f;
	
    void Start() {
        // Falls back to the driving player object when no Player exists in the scene.
        player = GameObject.Find("Player");
        if (player == null) {
            player = GameObject.Find("DrivingPlayer");
        }

        playerCamera = GameObject.FindGameObjectWithTag("MainCamera");
    }

	void Update () {
        if (isTeleporting) {
            timeToTeleport -= Time.deltaTime;
            if (timeToTeleport <= 0) {
                player.transform.position = destination.transform.position;

                Vector3 cameraPos = destination.transform.position;
                cameraPos.z = playerCamera.transform.position.z;
                playerCamera.transform.position = cameraPos;

                isTeleporting = false;
            }
        }
	}

    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject == player) {
            isTeleporting = true;
            timeToTeleport = 0.25f;

            GameObject fade = Instantiate(teleportFadePrefab);

            GameObject mapGUI = GameObject.Find("MapGUI");
            if (mapGUI == null) {
                mapGUI = GameObject.Find("DrivingUI");
            }

            fade.transform.SetParent(mapGUI.transform, false);

            RectTransform rt = fade.GetComponent<RectTransform>();
            // Zero offsets make the fade's edges match its anchors, so it fills the parent when
            // the anchors span it.
            rt.offsetMax = new Vector2(0, 0);
            rt.offsetMin = new Vector2(0, 0);
        }
    }
}
