/*
 * Builds the "characterCreation" scene under one root whenever the engine loads it: Register hands
 * Build to Engine.RegisterScene, and Build wires one CharacterCreationManager to its parts. Those
 * parts are the select panel, the class details panel, four hidden hero buttons, one tile per
 * entry of Classes and an inactive finish panel. Each tile carries both LoadCharacterDetails and
 * AddCharacter, and every AddCharacter points at the same four hero buttons, so any tile can fill
 * the next shared slot.
 */
using UnityEngine;
using UnityEngine.UI;

// Fixture: the "characterCreation" scene's objects that the code looks up: the manager, the class
// tiles (details and add on one button), the class details panel, the finished heroes' buttons
// and the finish panel with "Enter Game".
public static class CharacterCreationScene
{
    /// <summary>
    /// The order here is the tiles' order in the column, so the first tile is Mech and one
    /// DownArrow from it reaches Cyborg, which CharacterCreationTests relies on.
    /// </summary>
    public static readonly PlayerClass[] Classes =
    {
        PlayerClass.Mech, PlayerClass.Cyborg, PlayerClass.Medbot, PlayerClass.Ranger,
        PlayerClass.Technologist, PlayerClass.Mechanic, PlayerClass.Spreadbot,
    };

    public static void Register()
    {
        Engine.RegisterScene("characterCreation", Build);
    }

    static void Build()
    {
        GameObject root = Make.Object("characterCreation");
        Make.Object("Scene Creation", root, typeof(SceneCreation)).GetComponent<SceneCreation>().sceneGameObjectName = "characterCreation";
        GameObject canvas = Make.Object("Canvas", root, typeof(Canvas));
        GameObject selectPanel = Make.Object("Select Character Panel", canvas);
        GameObject finishPanel = Make.Object("Finish Panel", canvas);
        // The finish panel starts inactive, so "Enter Game" cannot be found or selected until the
        // manager shows this panel.
        finishPanel.SetActive(false);

        CharacterCreationManager manager = Make.Object("CharacterCreationManager", root, typeof(CharacterCreationManager)).GetComponent<CharacterCreationManager>();
        manager.selectRoleObject = Make.Text("Select Role", selectPanel, "Select Asher's Role").gameObject;
        manager.selectCharacterPanel = selectPanel;
        manager.finishPanel = finishPanel;
        manager.acceptSound = Make.Clip("Accept");
        manager.cancelSound = Make.Clip("Cancel");

        GameObject details = Make.Object("Class Details", selectPanel, typeof(Image));
        foreach (string text in new[] { "Armor Types", "Description", "Name", "Loadout", "Max HP", "Special", "Speed" }) Make.Text(text, details);
        Make.Object("ClassSprite", details, typeof(Image), typeof(SpriteAnimation));
        manager.classDetails = details;

        GameObject finished = Make.Object("Finished Characters", canvas);
        // The four slots get characterIndex 0 to 3 but the names "Character 1" to "Character 4",
        // so lookups by name count from 1.
        GameObject[] heroes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            heroes[i] = Make.Button("Character " + (i + 1), finished, typeof(EditCharacter)).gameObject;
            heroes[i].GetComponent<EditCharacter>().characterIndex = i;
            heroes[i].tag = "MenuCharacter";
            Make.Text("Text", heroes[i]);
            // Hidden until a class fills the slot; GameObject.Find skips inactive objects, and the
            // tests' labels and the null check for "Character 4" depend on that.
            heroes[i].SetActive(false);
        }

        Button[] tiles = new Button[Classes.Length];
        for (int i = 0; i < Classes.Length; i++)
        {
            // Each tile is named by the class's ToString, which is the name the tests' Choose
            // helper looks up.
            tiles[i] = Make.Button(Classes[i].ToString(), selectPanel, typeof(LoadCharacterDetails), typeof(AddCharacter));
            tiles[i].GetComponent<LoadCharacterDetails>().playerClass = Classes[i];
            AddCharacter add = tiles[i].GetComponent<AddCharacter>();
            add.createdCharacterButton1 = heroes[0];
            add.createdCharacterButton2 = heroes[1];
            add.createdCharacterButton3 = heroes[2];
            add.createdCharacterButton4 = heroes[3];
            // manager.CharacterClasses receives the tiles in the same order as Classes.
            manager.CharacterClasses.Add(tiles[i].gameObject);
        }
        Make.Column(tiles);

        Make.Button("Enter Game", finishPanel, typeof(EnterGameAfterCharacterCreation));
    }
}
