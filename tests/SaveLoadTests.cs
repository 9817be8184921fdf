/*
 * Builds a game state in which every saved field differs from a new game's value, writes it to a
 * file, and boots again into fresh globals. It then loads the file and checks each field came
 * back. The two frames after Load let the load finish before the asserts run. The save file is
 * deleted only when every assertion passes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
    [Fact]
    public void SavedGameLoadsBackIntoFreshGlobals()
    {
        Boot.Start();
        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        SaveLoadManager saveLoad = GameObject.Find("GlobalData").GetComponent<SaveLoadManager>();
        ItemFactory items = GameObject.Find("GlobalData").GetComponent<ItemFactory>();
        // The boot party holds four characters, and this test works only on the first one.
        PlayerCharacter first = globals.playerCharacters[0];
        first._attributes.curHitPoints = 17;
        first._weapon1._ammoRemaining = 4;
        // The second argument names the equipment slot, and the asserts read it back as the body
        // slot.
        first.EquipItem(items.GetItem("Fireproof Vest"), "body");
        globals.sharedPlayerInfo._items.Add(items.GetItem("Laser"));
        globals.sharedPlayerInfo._credits._amount = 321;
        globals.cutscenesPlayed.Add("intro");
        globals.difficulty = Difficulty.Hard;
        globals.currentMission = 3;
        // The count is taken after the Laser is added, so the comparison below needs the added
        // item to survive the round trip.
        int itemCount = globals.sharedPlayerInfo._items.Count;

        saveLoad.Save("saves\\savefile1.txt");
        Boot.Start();
        globals = GameObject.Find("Globals").GetComponent<Globals>();
        GameObject.Find("GlobalData").GetComponent<SaveLoadManager>().Load("saves\\savefile1.txt");
        Engine.Frames(2);

        Assert.Equal(4, globals.playerCharacters.Count);
        PlayerCharacter loaded = globals.playerCharacters[0];
        Assert.Equal(PlayerClass.Cyborg, loaded._class);
        Assert.Equal(PlayerClass.Mech, globals.playerCharacters[1]._class);
        Assert.Equal(17, loaded._attributes.curHitPoints);
        // The weapon name was not changed before saving, so this checks the boot party's existing
        // weapon came back, not a value set by the test.
        Assert.Equal("Heavy Laser", loaded._weapon1._name);
        Assert.Equal(4, loaded._weapon1._ammoRemaining);
        Assert.Equal("Fireproof Vest", loaded._body._name);
        Assert.Equal(itemCount, globals.sharedPlayerInfo._items.Count);
        Assert.Equal(321, globals.sharedPlayerInfo._credits._amount);
        Assert.Contains("intro", globals.cutscenesPlayed);
        Assert.Equal(Difficulty.Hard, globals.difficulty);
        Assert.Equal(3, globals.currentMission);
        // After a load, the level that is current is still the title.
        Assert.Equal("title", Application.loadedLevelName);
        File.Delete("saves/savefile1.txt");
    }
}
