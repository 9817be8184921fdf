/*
 * Starts a new game when the attached Button is clicked. It resets the Globals object to new-game
 * values and builds the two starting characters around one shared SharedPlayerInfo. It then seeds
 * credits, the starting item, portal abilities and shop stock, and sets the first mission. Finally
 * it spawns the cutscene manager to play the intro and destroys its own object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ResetData : MonoBehaviour {

    public Difficulty difficulty;
    public GameObject cutsceneManagerPrefab;

	// Use this for initialization
	void Start () {
		// The listener is added in Start, so the Button must be on this same GameObject. Otherwise
		// GetComponent returns null and this line throws.
		Button btn = GetComponent<Button>();
		btn.onClick.AddListener(() => { LoadScene(); });
	}
	
	void LoadScene()
    {
		// Both lookups go by object name. If either object is missing, Find returns null and
		// GetComponent throws before any state is changed.
		Globals globals = GameObject.Find ("Globals").GetComponent<Globals>();
        ItemFactory itemFactory = GameObject.Find("GlobalData").GetComponent<ItemFactory>();

        globals.playerCharacters.Clear();
        globals.difficulty = difficulty;

        // Wipe out values we want to use defaults on in case a save game was loaded at some point
        globals.playerCharacters.Clear();
        globals.cutscenesPlayed.Clear();
        globals.alreadyMadeChoices.Clear();
        globals.shopOptionsAvailable.Clear();
        globals.doorIdsOpened.Clear();
        globals.doorIdsWrongSwitchOrder.Clear();
        globals.switchIdsOn.Clear();
        globals.cutsceneEnemyRanInto = string.Empty;
        globals.enemyIdsKilled = new List<int>();
        globals.enemyRanInto = null;
        globals.enemyTypesKilled = new List<string>();

        globals.difficulty = difficulty;
        globals.playerStartSpawnId = -1;

        // The shared info is created before the characters so both receive this same instance.
        // Save later reads items, bounties and credits through the first character, so that
        // character must keep pointing at the object globals.sharedPlayerInfo holds.
        globals.sharedPlayerInfo = new SharedPlayerInfo();
        // create both characters
        Attributes attributes = PlayerAttributesFactory.GetInitialAttributes(PlayerClass.Initial, "Asher");
        PlayerCharacter pc1 = new PlayerCharacter("Asher", PlayerClass.Initial, attributes, globals.sharedPlayerInfo);
        // These casts let a null result through, but they throw InvalidCastException if the
        // factory returns an item of another type for that name.
        pc1._weapon1 = (Weapon)itemFactory.GetItem("Rifle");
        pc1._utility1 = (Utility)itemFactory.GetItem("Medkit");
        
        globals.playerCharacters.Add(pc1);

        attributes = PlayerAttributesFactory.GetInitialAttributes(PlayerClass.Initial, "Zaine");
        PlayerCharacter pc2 = new PlayerCharacter("Zaine", PlayerClass.Initial, attributes, globals.sharedPlayerInfo);
        pc2._weapon1 = (Weapon)itemFactory.GetItem("Laser");
        pc2._utility1 = (Utility)itemFactory.GetItem("Igniter");
        
        globals.playerCharacters.Add(pc2);

        // add things to the cached stuff the player will touch upon load

        // Column 1
        globals.sharedPlayerInfo._credits = new Credits();
        globals.sharedPlayerInfo._credits._amount = 20;
        // Shop stock is cleared again here and refilled below, so the list ends with exactly the
        // eleven names added.
        globals.shopOptionsAvailable.Clear();

        // Column 2
        globals.sharedPlayerInfo._items.Add(itemFactory.GetItem("Medkit"));

        // Other stuff
        globals.battlesUntilPortalAvailable = 5;
        globals.portalAbilitiesAvailable.Clear();
        globals.portalAbilitiesAvailable.Add("Barrage");
        globals.portalAbilitiesAvailable.Add("Full Aegis");

        // Shop options
        globals.shopOptionsAvailable.Add("Small Medkit");
        globals.shopOptionsAvailable.Add("Rifle");
        globals.shopOptionsAvailable.Add("Laser");
        globals.shopOptionsAvailable.Add("Heavy Laser");
        globals.shopOptionsAvailable.Add("Venom Grenade");
        globals.shopOptionsAvailable.Add("Cannon");
        globals.shopOptionsAvailable.Add("Igniter");
        globals.shopOptionsAvailable.Add("Explosive Rounds");
        globals.shopOptionsAvailable.Add("Goo Bomb");
        globals.shopOptionsAvailable.Add("Piercing Round");
        globals.shopOptionsAvailable.Add("Thermal Fuel");

        globals.completedMissions.Clear();
        globals.lastCompletedMission = 0;
        globals.currentMission = 1;
        globals.currentSceneName = "outside energy tower";

        // Start cutscene
        GameObject go = GameObject.Instantiate(cutsceneManagerPrefab);
        go.GetComponent<CutsceneManager>().Init("intro", false);
        
        // Unity carries out Destroy at the end of the frame, so the cutscene manager already
        // exists when this button's object is removed.
        Destroy(gameObject);
    }
}
