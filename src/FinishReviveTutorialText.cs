/*
 * Finishes the attached tutorial text once every party member is at full hit points, after waiting
 * out the popup delay. It finishes at once during a cutscene or until the energy collection
 * cutscene has played.
 */
using UnityEngine;

public class FinishReviveTutorialText : MonoBehaviour {

	private Globals globals;

	private TutorialText text;

	void Awake () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		text = GetComponent<TutorialText>();
	}
	
	// Update is called once per frame
	void Update () {

		if (GameObject.Find("Cutscene") != null || !globals.cutscenesPlayed.Contains("energy collection")) {
			text.Finish();
			return;
		}
		
		if (text.timeBeforePopup > 0) {
			return;
		}
		
		bool completed = true;
		
		foreach(PlayerCharacter p in globals.playerCharacters) {
			if (p._attributes.curHitPoints < p._attributes.maxHitPoints) {
				completed = false;
			}
		}
		
		if (completed) {
			text.Finish();
		}
	}
}
