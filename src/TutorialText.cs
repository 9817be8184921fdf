/*
 * Hides its image and text until the popup delay counts down, then shows them. After Finish, it
 * counts down the destroy delay and then destroys the object, or destroys it at once if it was
 * finished before popping up.
 */
using UnityEngine;

public class TutorialText : MonoBehaviour {

	public float timeBeforePopup;
	public float timeBeforeDestroy;

	private bool isFinished;
	
	void Start () {
		GetComponent<UnityEngine.UI.Image>().enabled = false;
		
		transform.GetComponentInChildren<UnityEngine.UI.Text>().enabled = false;
	}

	 void Update () {
		if (timeBeforePopup > 0) {
			timeBeforePopup -= Time.deltaTime;
		} else {
			GetComponent<UnityEngine.UI.Image>().enabled = true;
			
			transform.GetComponentInChildren<UnityEngine.UI.Text>().enabled = true;
		}

		if (isFinished) {
			timeBeforeDestroy -= Time.deltaTime;
			if (timeBeforeDestroy <= 0) {
				Destroy (gameObject);
			}
		}

		if (isFinished && timeBeforePopup > 0) {
			Destroy (gameObject);
		}
	}

	public void Finish() {
		isFinished = true;
	}
}
