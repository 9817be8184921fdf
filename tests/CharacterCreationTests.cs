/*
 * Drives the character creation scene with key presses, pointer entry and button clicks, then
 * checks the party left in Globals once "Enter Game" loads "camp command center". StartCreation
 * boots the game, registers the fixture scene and an empty camp scene, and reaches creation
 * through the transition after "first mission". Choose hovers a class tile and presses Return. The
 * two tests walk the add, cancel and edit paths, then check the names, classes, gear, attributes
 * and shared info of all four heroes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CharacterCreationTests
{
    /// <summary>
    /// This reads the name of the object the EventSystem has selected, and it throws a null
    /// reference if nothing is selected.
    /// </summary>
    static string Selected() { return EventSystem.current.currentSelectedGameObject.name; }
    static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    /// <summary>
    /// Here hero counts from 1 to match the button names, not from 0 like characterIndex.
    /// </summary>
    static string Label(int hero) { return GameObject.Find("Character " + hero).GetComponentInChildren<Text>().text; }

    static Globals StartCreation()
    {
        Boot.Start();
        CharacterCreationScene.Register();
        Engine.RegisterScene("camp command center", () => { });
        // The cutscene transition after "first mission" is what loads "characterCreation" here, as
        // the first test's opening assertion confirms.
        GameObject.Find("GlobalData").GetComponent<AutomaticTransitions>().TransitionAfterCutscene("first mission");
        // Three frames let the load run before Globals is looked up.
        Engine.Frames(3);
        return GameObject.Find("Globals").GetComponent<Globals>();
    }

    static void Choose(PlayerClass playerClass)
    {
        // Pointer entry moves the selection onto the tile, and a frame passes before Return so the
        // press goes to that tile.
        Engine.PointerEnter(GameObject.Find(playerClass.ToString()));
        Engine.Frame();
        Program.Press(KeyCode.Return);
    }

    [Fact]
    public void TwoClassesMakeThePartyWithTheirGear()
    {
        Globals globals = StartCreation();
        Assert.Equal("characterCreation", Application.loadedLevelName);
        Assert.Equal("Mech", Selected());

        // Starting from Mech, DownArrow selects Cyborg, the second entry in Classes, and the
        // details panel shows its name.
        Program.Press(KeyCode.DownArrow);
        Assert.Equal("Cyborg", TextOf("Name"));
        Program.Press(KeyCode.Return);
        Assert.Equal("Asher\nCyborg", Label(1));
        Assert.Equal("Select Zaine's Role", TextOf("Select Role"));
        // The selection stays on the tile just added. From Cyborg, DownArrow then Return makes
        // Zaine a Medbot, a second Return makes Adara a Medbot, and UpArrow then Return makes
        // Kailyn a Cyborg in slot 4.
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Program.Press(KeyCode.Return);
        Program.Press(KeyCode.UpArrow);
        Program.Press(KeyCode.Return);
        Assert.Equal("Kailyn\nCyborg", Label(4));
        // After the fourth hero the select panel is no longer active and the selection has moved
        // to Enter Game.
        Assert.Null(GameObject.Find("Select Character Panel"));
        Assert.Equal("Enter Game", Selected());

        Program.Press(KeyCode.Return);
        Assert.Equal("camp command center", Application.loadedLevelName);
        // The strings are sorted, so the order of playerCharacters does not matter.
        Assert.Equal(new[] { "Adara Medbot", "Asher Cyborg", "Kailyn Cyborg", "Zaine Medbot" },
            globals.playerCharacters.Select(p => p._name + " " + p._class).OrderBy(s => s));
        PlayerCharacter asher = globals.playerCharacters.Single(p => p._name == "Asher");
        PlayerCharacter zaine = globals.playerCharacters.Single(p => p._name == "Zaine");
        Assert.Equal("Rifle", asher._weapon1._name);
        Assert.Equal("Heat Sink", asher._utility1._name);
        Assert.Equal(120, asher._attributes.maxHitPoints);
        Assert.Equal("Laser", zaine._weapon1._name);
        Assert.Equal("Small Medkit", zaine._utility1._name);
        Assert.Equal(140, zaine._attributes.curHitPoints);
        // Every hero holds the very same sharedPlayerInfo instance, not a copy.
        Assert.All(globals.playerCharacters, p => Assert.Same(globals.sharedPlayerInfo, p._sharedInfo));
        Assert.Equal(56, globals.sharedPlayerInfo._credits._amount);
        Assert.Single(globals.sharedPlayerInfo._bounties);
        Assert.Equal(26, globals.shopOptionsAvailable.Count);
        Assert.Equal(1, globals.currentMission);
        Assert.Contains("Accept", Engine.soundsPlayed);
        Assert.Empty(Engine.errors);
    }

    // Each class's details and starting gear; cancel takes back the last hero, and a finished hero
    // can be given another class.
    [Fact]
    public void ClassesGiveTheirAttributesAndGearThroughCancelAndEdit()
    {
        Globals globals = StartCreation();
        // Asher takes Mech and Zaine takes Technologist, and the details panel still shows the
        // Technologist's values afterwards.
        Choose(PlayerClass.Mech);
        Choose(PlayerClass.Technologist);
        Assert.Equal("Max HP: 90", TextOf("Max HP"));
        Assert.Equal("Speed: 10", TextOf("Speed"));
        Assert.Equal("Armor Types: Nanofiber, Shield", TextOf("Armor Types"));
        Assert.Equal("Loadout: Light/Heavy/Tech Weapon x 2, Any Utility x 1", TextOf("Loadout"));
        Choose(PlayerClass.Mechanic);
        Choose(PlayerClass.Cyborg);

        // Escape removes the fourth hero, Kailyn's Cyborg, hides slot 4, moves the prompt back to
        // Kailyn and returns the selection to the first tile.
        Program.Press(KeyCode.Escape);
        Assert.Null(GameObject.Find("Character 4"));
        Assert.Equal("Select Kailyn's Role", TextOf("Select Role"));
        Assert.Equal("Mech", Selected());
        Choose(PlayerClass.Ranger);
        Assert.Equal("Kailyn\nRanger", Label(4));

        // Clicking a finished hero reopens that hero: the prompt names Zaine and the details show
        // the class Zaine had. Choosing Spreadbot replaces it, and since all four slots are full,
        // the selection goes straight to Enter Game.
        GameObject.Find("Character 2").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Select Zaine's Role", TextOf("Select Role"));
        Assert.Equal("Technologist", TextOf("Name"));
        Choose(PlayerClass.Spreadbot);
        Assert.Equal("Zaine\nSpreadbot", Label(2));
        Assert.Equal("Enter Game", Selected());

        Program.Press(KeyCode.Return);
        PlayerCharacter asher = globals.playerCharacters.Single(p => p._name == "Asher");
        PlayerCharacter zaine = globals.playerCharacters.Single(p => p._name == "Zaine");
        PlayerCharacter adara = globals.playerCharacters.Single(p => p._name == "Adara");
        PlayerCharacter kailyn = globals.playerCharacters.Single(p => p._name == "Kailyn");
        Assert.Equal(4, globals.playerCharacters.Count);
        // The gear and attributes follow each hero's final class: Mech for Asher, Spreadbot for
        // Zaine, Mechanic for Adara and Ranger for Kailyn.
        Assert.Equal(150, asher._attributes.maxHitPoints);
        Assert.Equal(8, asher._attributes.speed);
        Assert.Equal("Cannon", asher._weapon1._name);
        Assert.Equal(PlayerClass.Spreadbot, zaine._class);
        Assert.Equal("Laser", zaine._weapon1._name);
        Assert.Null(adara._weapon1);
        Assert.Equal("Explosive Rounds", adara._utility1._name);
        Assert.Equal("Shield Wall", adara._utility2._name);
        Assert.Equal("Heavy Laser", kailyn._weapon1._name);
        Assert.Equal(11, kailyn._attributes.speed);
        Assert.Empty(Engine.errors);
    }
}
