/*
 * During battle, the popup shows if the character taking its turn has an item whose name contains
 * Medkit in one of its three utility slots and a living party member is under 40 hit points. It
 * then names that member in the text and shows it at once. The object removes itself when Globals
 * marks the healing tutorial as played.
 */
using UnityEngine;

public class FinishHealingTutorialText : MonoBehaviour {

	private Globals globals;

	private BattleManager manager;

	private TutorialText text;

	void Awake () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		text = GetComponent<TutorialText>();
		manager = GameObject.Find ("BattleManager").GetComponent<BattleManager> ();
	}

	// Update is called once per frame
	void Update () {
		if (globals.healingTutorialPlayed) {
			Destroy(gameObject);
		}

		PlayerInBattle p = manager.playerTakingTurn;

		if (p == null) {
			return;
		}
			
		// Fallen members at 0 hit points are excluded; for example, 25 qualifies, but 0 and 40 do
		// not.
		PlayerCharacter lowHealthCharacter = globals.playerCharacters.Find (x => x._attributes.curHitPoints < 40 && x._attributes.curHitPoints > 0);

		bool haveMedkit = false;

		if ((p._playerCharacter._utility1 != null && p._playerCharacter._utility1._name.Contains("Medkit") || 
			(p._playerCharacter._utility2 != null && p._playerCharacter._utility2._name.Contains("Medkit")) ||
			(p._playerCharacter._utility3 != null && p._playerCharacter._utility3._name.Contains("Medkit")))) {
			haveMedkit = true;
		}

		if (lowHealthCharacter != null && haveMedkit) {
			text.transform.FindChild ("Text").GetComponent<UnityEngine.UI.Text> ().text = lowHealthCharacter._name + " is running low on health.  \nTarget " + lowHealthCharacter._name + " and choose a Medkit to heal them.";
			text.timeBeforePopup = 0;
			text.Finish();
		}
	}
}
