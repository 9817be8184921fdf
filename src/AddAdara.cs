/*
 * In scenes that contain a Map object, adds the character Adara to the party once, armed with a
 * Heavy Laser and a Grenade, and then destroys its own object.
 */
using UnityEngine;

public class AddAdara : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (GameObject.Find("Map") == null) {
			return;
		}
		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		GameObject globalData = GameObject.Find("GlobalData");
		if (globals.playerCharacters.Exists(x => x._name == "Adara")) {
			return;
		}

		Attributes initialAttributes = PlayerAttributesFactory.GetInitialAttributes(PlayerClass.Initial, "Adara");
		PlayerCharacter pc = new PlayerCharacter("Adara", PlayerClass.Initial, initialAttributes, globals.sharedPlayerInfo);
		
		pc._weapon1 = (Weapon)globalData.GetComponent<ItemFactory>().GetItem("Heavy Laser");
		pc._weapon2 = (Weapon)globalData.GetComponent<ItemFactory>().GetItem("Grenade");
		// This assignment replaces whatever ammo count the factory item carried, so Adara starts
		// with 2 grenades.
		pc._weapon2._ammoRemaining = 2;
		globals.playerCharacters.Add(pc);

		Destroy(gameObject);
	}
}
