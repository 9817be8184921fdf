/*
 * Finishes the attached tutorial text on a left click or any direction key, or whenever a Cutscene
 * object exists.
 */
using UnityEngine;

public class FinishMoveTutorialText : MonoBehaviour {

	// Update is called once per frame
	void Update () {

		if (GameObject.Find("Cutscene") != null) {
			GetComponent<TutorialText>().Finish();
		}
	
		if (Input.GetMouseButtonDown (0) ||
		    InputKeys.Left () ||
		    InputKeys.Right () ||
		    InputKeys.Up () ||
		    InputKeys.Down ()) {
			GetComponent<TutorialText>().Finish();
		}
	}
}
