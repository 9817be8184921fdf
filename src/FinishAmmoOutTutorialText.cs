/*
 * Shows a one-time out-of-ammo tutorial: Awake destroys the object if the global flag is already
 * set, and PlayTutorial fills in the character and weapon names, pops the TutorialText at once and
 * sets that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishAmmoOutTutorialText : MonoBehaviour
{
	Globals globals;
	TutorialText text;

	private void Awake()
	{
		GameObject globalsGo = GameObject.Find ("Globals");
		globals = globalsGo.GetComponent<Globals> ();

		text = GetComponent<TutorialText> ();

		if(globals.ammoOutTutorialPlayed)
		{
			Destroy (gameObject);
			return;
		}
	}

	public void PlayTutorial(PlayerCharacter pc, Weapon attackingWeapon)
	{
		GetComponentInChildren<Text> ().text = pc._name + "'s " + attackingWeapon._name + " ran out\nof ammo and can no longer be used";
		text.timeBeforePopup = 0;
		text.Finish ();

		globals.ammoOutTutorialPlayed = true;
	}
}
