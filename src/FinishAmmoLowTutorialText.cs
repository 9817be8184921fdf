/*
 * Each frame, looks for the first player character with a weapon at exactly one shot, writes that
 * character and weapon into the child "Text" label, and pops the TutorialText on this object at
 * once; once the global ammo-low flag is set, it destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishAmmoLowTutorialText : MonoBehaviour
{
	Globals globals;
	TutorialText text;

	private void Awake()
	{
		GameObject globalsGo = GameObject.Find ("Globals");
		globals = globalsGo.GetComponent<Globals> ();

		text = GetComponent<TutorialText> ();
	}

	private void Update()
	{
		if(globals.ammoLowTutorialPlayed)
			Destroy (gameObject);

		PlayerCharacter lowAmmoPlayer = globals.playerCharacters.Find (x => 
			(x._weapon1 != null && x._weapon1._ammoRemaining == 1) ||
			(x._weapon2 != null && x._weapon2._ammoRemaining == 1) ||
			(x._weapon3 != null && x._weapon3._ammoRemaining == 1) );

		if(lowAmmoPlayer != null)
		{
			string weaponName = string.Empty;
			// If several weapons are at 1, later checks overwrite earlier ones, so weapon3 wins
			// over weapon2, which wins over weapon1.
			if(lowAmmoPlayer._weapon1 != null && lowAmmoPlayer._weapon1._ammoRemaining == 1)
				weaponName = lowAmmoPlayer._weapon1._name;
			if(lowAmmoPlayer._weapon2 != null && lowAmmoPlayer._weapon2._ammoRemaining == 1)
				weaponName = lowAmmoPlayer._weapon2._name;
			if(lowAmmoPlayer._weapon3 != null && lowAmmoPlayer._weapon3._ammoRemaining == 1)
				weaponName = lowAmmoPlayer._weapon3._name;

			transform.FindChild ("Text").GetComponent <Text>().text = lowAmmoPlayer._name + " has only 1 shot remaining for " + weaponName;
			text.timeBeforePopup = 0;
			text.Finish ();
		}
	}
}
