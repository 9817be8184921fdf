/*
 * Finishes the attached tutorial text once the map's puzzle switch has turned on and then off.
 */
using UnityEngine;

public class FinishCutsceneReplayTutorialText : MonoBehaviour {

	private PuzzleSwitch puzzleSwitch;
	private bool hasBeenOn = false;

	private bool tutorialStarted = false;

	void Awake () {
		puzzleSwitch = GameObject.Find("Map").transform.GetComponentInChildren<PuzzleSwitch>();
	}

	// Update is called once per frame
	void Update () {
		if (tutorialStarted) {return;}

		if (puzzleSwitch.isOn == true) {
			hasBeenOn = true;
		}

		if (puzzleSwitch.isOn == false && hasBeenOn == true) {
			TutorialText text = GetComponent<TutorialText>();
			// Set to zero so TutorialText shows the text instead of destroying it at once, which
			// it does when finished while a delay remains.
			text.timeBeforePopup = 0;
			text.Finish();
			tutorialStarted = true;
		}
	}
}
