/*
 * Shows a tutorial popup naming the first fallen party member, and removes itself once Globals
 * marks the death tutorial as played.
 */
using UnityEngine;

public class FinishDeathTutorialText : MonoBehaviour {

	private Globals globals;

	private TutorialText text;

	void Awake () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		text = GetComponent<TutorialText>();
	}

	void Update () {
		if (globals.deathTutorialPlayed) {
			Destroy(gameObject);
		}

		// Find returns the first match, so only one name is shown even if several members have
		// fallen.
		PlayerCharacter p = globals.playerCharacters.Find (x => x._attributes.curHitPoints <= 0);

		if (p != null) {
			text.transform.FindChild ("Text").GetComponent<UnityEngine.UI.Text> ().text = p._name + " has fallen and must be healed after the battle";
			text.timeBeforePopup = 0;
			text.Finish();
		}
	}
}
