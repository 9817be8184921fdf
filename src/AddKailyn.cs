/*
 * Polls every frame until the "energy collection" cutscene has been recorded, then adds Kailyn to
 * the party with a Rifle and a Medkit and destroys its own object.
 */
using System.Linq;
using UnityEngine;

public class AddKailyn : MonoBehaviour {

	Globals globals;

	// Use this for initialization
	void Start () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
	}
	
	// Update is called once per frame
	void Update () {
		if (!globals.cutscenesPlayed.Contains("energy collection")) {
			return;
		}
		// If Kailyn is already in the party, this returns before Destroy, so the object stays
		// alive and repeats both checks every frame.
		if (globals.playerCharacters.Exists(x => x._name == "Kailyn")) {
			return;
		}

		Attributes initialAttributes = PlayerAttributesFactory.GetInitialAttributes(PlayerClass.Initial, "Kailyn");
		GameObject globalData = GameObject.Find("GlobalData");
		PlayerCharacter pc = new PlayerCharacter("Kailyn", PlayerClass.Initial, initialAttributes, globals.sharedPlayerInfo);
		pc._weapon1 = (Weapon)globalData.GetComponent<ItemFactory>().GetItem("Rifle");
		pc._utility1 = (Utility)globalData.GetComponent<ItemFactory>().GetItem("Medkit");
		globals.playerCharacters.Add(pc);

		Destroy(gameObject);
	}
}
