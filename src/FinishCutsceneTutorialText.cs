/*
 * Finishes the attached tutorial text once no Cutscene object exists, or on the accept key or a
 * left click.
 */
using UnityEngine;

public class FinishCutsceneTutorialText : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		if (GameObject.Find("Cutscene") == null) {
			GetComponent<TutorialText>().Finish();
		}

		if (InputKeys.Accept() || Input.GetMouseButtonDown (0)) {
			GetComponent<TutorialText>().Finish();
		}
	}
}
