/*
 * Hides objectToHide while the player stays inside this trigger. The first time the player is seen
 * there, it also activates objectsToActivate.
 */
using UnityEngine;

public class EnterArea : MonoBehaviour {
	public GameObject objectToHide;
	public GameObject[] objectsToActivate;

	private float timeToHide = 0.2f;
	private float currentTimeToHide;
	private bool objectsActivated;
	private GameObject player;
	
	void Start () {
		player = GameObject.Find("Player");
	}

	void OnTriggerStay2D (Collider2D otherCollider) {
		if (otherCollider.gameObject == player) {
			// Each stay callback resets a 0.2 second grace timer that Update counts down, so the
			// hidden object reappears about 0.2 seconds after the player leaves.
			currentTimeToHide = timeToHide;
		}
	}

	void Update () {
		if (currentTimeToHide > 0 && !objectsActivated) {
			foreach (GameObject obj in objectsToActivate) {
				obj.SetActive (true);
			}
			objectsActivated = true;
		}

		// The activation above runs even when no objectToHide is set.
		if (objectToHide == null) {
			return;
		}

		currentTimeToHide -= Time.deltaTime;

		if (currentTimeToHide <= 0) {
			objectToHide.SetActive (true);
		} else {
			objectToHide.SetActive (false);
		}
	}
}
