/*
 * Turns the characters set up on the creation screen into the starting party and starts mission 1.
 * On the button's click it builds one SharedPlayerInfo with starting credits, a bounty and an
 * item. It then creates a PlayerCharacter from each MenuCharacter label, equips class gear and
 * replaces the shop list. Finally it loads "camp command center" after recording it in Globals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnterGameAfterCharacterCreation : MonoBehaviour {
    private void Start() {
        GetComponent<Button>().onClick.AddListener(() => { Enter(); });
    }

    private void Enter() {
        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        GameObject globalData = GameObject.Find("GlobalData");
        GameObject[] menuCharacters = GameObject.FindGameObjectsWithTag("MenuCharacter");

        ItemFactory itemFactory = globalData.GetComponent<ItemFactory>();
        // One SharedPlayerInfo is made, and the same object is passed to every character below and
        // then stored in Globals.
        SharedPlayerInfo sharedPlayerInfo = new SharedPlayerInfo();
        sharedPlayerInfo._credits._amount = 56;
        sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(1));
        sharedPlayerInfo._items.Add(itemFactory.GetItem("Small Medkit"));
        globals.sharedPlayerInfo = sharedPlayerInfo;
        // The party list is cleared first so that entering again does not keep characters from a
        // previous party.
        globals.playerCharacters.Clear();

        foreach (GameObject playerCharacterMenuObject in menuCharacters) {
            var textField = playerCharacterMenuObject.transform.GetComponentInChildren<Text>();
            string labelText = textField.text;
            // Each label must hold the name, a line break, then the class name; "Rex\nMech" gives
            // the name "Rex" and a class string that still starts with the line break. With no
            // line break, LastIndexOf returns -1 and Remove throws.
            int index = labelText.LastIndexOf("\n");
            string characterName = labelText.Remove(index);
            string className = labelText.Remove(0, index);
            // Enum.Parse throws if the text names no PlayerClass member.
            PlayerClass playerClass = (PlayerClass)System.Enum.Parse(typeof(PlayerClass), className);
            PlayerCharacter newPlayerCharacter = new PlayerCharacter(
                characterName,
                playerClass,
                PlayerAttributesFactory.GetInitialAttributes(playerClass, string.Empty),
                sharedPlayerInfo);
            // Starting gear goes into fixed slot names by class; a class not tested here starts
            // with nothing equipped.
            if (playerClass == PlayerClass.Cyborg) {
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Rifle"), "weapon1");
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Heat Sink"), "utility1");
            }
            if (playerClass == PlayerClass.Mech) {
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Cannon"), "weapon1");
            }
            if (playerClass == PlayerClass.Medbot) {
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Laser"), "weapon1");
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Small Medkit"), "utility1");
            }
            if (playerClass == PlayerClass.Ranger) {
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Heavy Laser"), "weapon1");
            }
            if (playerClass == PlayerClass.Technologist) {
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Venom Grenade"), "weapon1");
            }
            if (playerClass == PlayerClass.Mechanic) {
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Explosive Rounds"), "utility1");
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Shield Wall"), "utility2");
            }
            if (playerClass == PlayerClass.Spreadbot) {
                newPlayerCharacter.EquipItem(itemFactory.GetItem("Laser"), "weapon1");
            }
            globals.playerCharacters.Add(newPlayerCharacter);
        }
        // The shop list is replaced, not extended, with 26 item names.
        globals.shopOptionsAvailable.Clear();
        globals.shopOptionsAvailable.Add("Fireproof Gloves");
        globals.shopOptionsAvailable.Add("Fireproof Vest");
        globals.shopOptionsAvailable.Add("Fireproof Pants");
        globals.shopOptionsAvailable.Add("Power Harness");
        globals.shopOptionsAvailable.Add("Power Suit");
        globals.shopOptionsAvailable.Add("Power Boots");
        globals.shopOptionsAvailable.Add("Reinforced Arm Plate");
        globals.shopOptionsAvailable.Add("Reinforced Chest Plate");
        globals.shopOptionsAvailable.Add("Reinforced Leg Plate");
        globals.shopOptionsAvailable.Add("Repulsor Arms");
        globals.shopOptionsAvailable.Add("Repulsor Body");
        globals.shopOptionsAvailable.Add("Repulsor Legs");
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
        globals.shopOptionsAvailable.Add("Heat Sink");
        globals.shopOptionsAvailable.Add("Shield Wall");
        globals.shopOptionsAvailable.Add("Gas Mask");
        // The scene name is stored in Globals before LoadLevel replaces the current scene.
        globals.sceneMessage = string.Empty;
        globals.currentMission = 1;
        globals.currentSceneName = "camp command center";
        Application.LoadLevel("camp command center");
    }
}
