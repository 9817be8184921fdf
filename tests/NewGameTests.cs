/*
 * Drives the title screen through a full new game and checks the party, difficulty and intro
 * cutscene it leaves in the globals. A shared helper presses the keys from New Game down to Hard,
 * and another asserts the starting party. Both the fresh-start test and the
 * save-and-load-from-the-title test use them. The last test writes save files by hand to check
 * which ones the load list shows. Tests that touch the saves folder delete it first, so no file
 * from an earlier run adds rows to the list.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class NewGameTests
{
    /// <summary>
    /// Looked up on every read, because Boot.Start builds a new Globals object and a cached
    /// reference would still point at the old one.
    /// </summary>
    static Globals globals { get { return GameObject.Find("Globals").GetComponent<Globals>(); } }

    // From the title: New Game, down to Hard, accept; the intro's map is registered as a fixture.
    static void NewGameOnHard()
    {
        Boot.Start();
        // The intro cutscene names a map that the harness cannot load until it is registered, so
        // this must happen before New Game starts the intro.
        MapScene.Register(GameObject.Find("GlobalData").GetComponent<CutsceneFactory>().GetCutscene("intro").map);
        Program.Press(KeyCode.Return);
        // Selection starts on Story, so three presses go past Easy and the next entry to reach
        // Hard; the assertion below catches any change in the menu order.
        for (int i = 0; i < 3; i++) Program.Press(KeyCode.DownArrow);
        Assert.Equal("Hard", EventSystem.current.currentSelectedGameObject.name);
        Program.Press(KeyCode.Return);
    }

    static void AssertNewGameParty()
    {
        // Names are compared in order, so the test also fixes the order of the party list.
        Assert.Equal(new[] { "Asher", "Zaine" }, globals.playerCharacters.Select(pc => pc._name));
        Assert.All(globals.playerCharacters, pc => Assert.Equal(PlayerClass.Initial, pc._class));
        Assert.Equal(new[] { "Rifle", "Laser" }, globals.playerCharacters.Select(pc => pc._weapon1._name));
        Assert.Equal(new[] { "Medkit", "Igniter" }, globals.playerCharacters.Select(pc => pc._utility1._name));
        // Every character must share the one shared-info object, so credits and items spent by one
        // are seen by all.
        Assert.All(globals.playerCharacters, pc => Assert.Same(globals.sharedPlayerInfo, pc._sharedInfo));
        Assert.Equal(20, globals.sharedPlayerInfo._credits._amount);
        Assert.Equal(new[] { "Medkit" }, globals.sharedPlayerInfo._items.Select(item => item._name));
        Assert.Equal(Difficulty.Hard, globals.difficulty);
    }

    [Fact]
    public void NewGameBuildsThePartyAndStartsTheIntro()
    {
        NewGameOnHard();
        AssertNewGameParty();
        Assert.Equal(1, globals.currentMission);
        CutsceneManager cutscene = GameObject.Find("CutsceneManager(Clone)").GetComponent<CutsceneManager>();
        Assert.Equal("intro", cutscene._cutsceneId);
        Assert.NotNull(GameObject.Find("Cutscene"));
        Assert.Null(GameObject.Find("Title"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void GameSavedAfterNewGameLoadsFromTheTitleList()
    {
        // Removing the folder first leaves exactly one save, so the first row of the load list
        // must be this one.
        if (Directory.Exists("saves")) Directory.Delete("saves", true);
        NewGameOnHard();
        // The save is written with a backslash path, yet the row below reads it back with a
        // forward slash, so the list shows a normalised path.
        GameObject.Find("GlobalData").GetComponent<SaveLoadManager>().Save("saves\\savefile1.txt");

        // Restarting the boot throws away the running game, so the party checked at the end can
        // only come from the file.
        Boot.Start();
        // One step down from New Game, then accept, opens the save list with its first row already
        // selected.
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        GameObject row = EventSystem.current.currentSelectedGameObject;
        Assert.Equal("saves/savefile1.txt", row.transform.FindChild("Filename").GetComponent<Text>().text);
        Assert.StartsWith("Slot 1 saved at", row.transform.FindChild("Name").GetComponent<Text>().text);
        Program.Press(KeyCode.Return);

        AssertNewGameParty();
        // The intro's map was loaded additively, so the saved scene is the title.
        Assert.Equal(new[] { "title", "title" }, Engine.loadedScenes);
    }

    [Fact]
    public void EmptySaveFilesAreLeftOutOfTheList()
    {
        if (Directory.Exists("saves")) Directory.Delete("saves", true);
        Directory.CreateDirectory("saves");
        File.WriteAllText("saves/a.txt", "");
        // The first line is empty here, so although the file has content it has no name and is
        // left out like the empty file.
        File.WriteAllText("saves/b.txt", "\nno name line");
        File.WriteAllText("saves/c.txt", "Slot 3");
        Boot.Start();
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        // Only c.txt has a non-empty first line, and that line becomes the row's name text.
        Assert.Equal(new[] { "Slot 3" }, GameObject.FindGameObjectsWithTag("ItemRow").Select(r => r.transform.FindChild("Name").GetComponent<Text>().text));
        Directory.Delete("saves", true);
    }
}
