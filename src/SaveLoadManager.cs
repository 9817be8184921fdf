/*
 * Saves the game progress held in the Globals object to a plain text file and restores it from
 * that file. A separate two-line settings file holds the music and effects volumes. Save writes a
 * header line followed by twenty sections, each closed by a line reading done. Load skips the
 * header and counts the done lines to tell which section each line belongs to, so the two methods
 * must keep the same section order. Items, bounties and credits are written from the first
 * character's shared info, and every character Load creates shares that info.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SaveLoadManager : MonoBehaviour
{
    // Allows us to use less frequently updated data such as in-game settings in more than one scene.
    void Start()
    {
        // Runs once when the component starts. If no settings file exists, the MusicSFXManager
        // volumes stay as they are.
        LoadSettings();
    }

    /// <summary>
    /// The whole file is built in memory and written in one step at the end. An exception while
    /// building therefore leaves any earlier file at that path untouched.
    /// </summary>
    public void Save(string fileName)
    {
        StringBuilder stringBuilder = new StringBuilder();

        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        List<PlayerCharacter> playerCharacters = globals.playerCharacters;

        // With no characters nothing is written, since items, bounties and credits are reached
        // through the first character.
        if (playerCharacters.Count == 0)
        {
            return;
        }

        // Add the name of the save files as a date comment at the top.
        if (fileName.Contains("Autosave"))
        {
            // Load reads this first line and discards it, so its wording can change without
            // affecting loading.
            stringBuilder.Append("Autosave at " +
                System.DateTime.Now.ToShortTimeString() + " on " + System.DateTime.Now.ToShortDateString() + "\n");
        }
        else
        {
            // The slot number is the text between the first 14 characters and ".txt". With a
            // 14-character prefix such as saves\SaveSlot, the name saves\SaveSlot3.txt gives 3. A
            // name that lacks ".txt", or is shorter than the prefix, makes Substring or Remove
            // throw.
            string slotNumber = fileName.Substring(0, fileName.IndexOf(".txt")).Remove(0, 14);
            stringBuilder.Append("Slot " + slotNumber + " saved at " +
                System.DateTime.Now.ToShortTimeString() + " on " + System.DateTime.Now.ToShortDateString() + "\n");
        }

        // Save the list of enemies that have been killed
        foreach (var id in globals.enemyIdsKilled)
        {
            stringBuilder.Append(id);
            stringBuilder.Append("\n");
        }
        // This closes section 0. Each list section is one value per line followed by a done line,
        // so an empty list writes only done.
        stringBuilder.Append("done\n");

        // open treasures
        foreach (int id in globals.treasureIdsOpened)
        {
            stringBuilder.Append(id);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        // the player characters' stats/equippables
        foreach (PlayerCharacter pc in playerCharacters)
        {
            // Section 2 gives each character twelve lines: name, class, current hit points, arms,
            // body, legs, three weapons and three utilities, then charfinished. Load reads them
            // back by position as pc[0] to pc[11], so this order must match.
            stringBuilder.Append(pc._name);
            stringBuilder.Append("\n");
            stringBuilder.Append(pc._class);
            stringBuilder.Append("\n");
            stringBuilder.Append(pc._attributes.curHitPoints);
            stringBuilder.Append("\n");

            // An empty slot writes the text null, so every character still takes exactly twelve
            // lines.
            if (pc._arms != null)
                stringBuilder.Append(pc._arms._name);
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            if (pc._body != null)
                stringBuilder.Append(pc._body._name);
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            if (pc._legs != null)
                stringBuilder.Append(pc._legs._name);
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            // Weapons and utilities are stored as name~ammo. Load splits on the tilde, so an item
            // name must not contain one.
            if (pc._weapon1 != null)
                stringBuilder.Append(pc._weapon1._name + "~" + pc._weapon1._ammoRemaining.ToString());
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            if (pc._weapon2 != null)
                stringBuilder.Append(pc._weapon2._name + "~" + pc._weapon2._ammoRemaining.ToString());
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            if (pc._weapon3 != null)
                stringBuilder.Append(pc._weapon3._name + "~" + pc._weapon3._ammoRemaining.ToString());
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            if (pc._utility1 != null)
                stringBuilder.Append(pc._utility1._name + "~" + pc._utility1._ammoRemaining.ToString());
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            if (pc._utility2 != null)
                stringBuilder.Append(pc._utility2._name + "~" + pc._utility2._ammoRemaining.ToString());
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            if (pc._utility3 != null)
                stringBuilder.Append(pc._utility3._name + "~" + pc._utility3._ammoRemaining.ToString());
            else
                stringBuilder.Append("null");
            stringBuilder.Append("\n");

            stringBuilder.Append("charfinished\n");
        }
        stringBuilder.Append("done\n");

        // items
        foreach (Item item in playerCharacters[0]._sharedInfo._items)
        {
            // In section 3 each shared item is written as name~ammo. Items that are neither
            // weapons nor utilities get an ammo value of 0.
            stringBuilder.Append(item._name);

            int pendingAmmo = 0;
            // GetType compares exact types, so an instance of a subclass of Weapon or Utility
            // writes 0 here. Load decides by _slot instead.
            if (item.GetType() == typeof(Weapon))
                pendingAmmo = ((Weapon)item)._ammoRemaining;

            if (item.GetType() == typeof(Utility))
                pendingAmmo = ((Utility)item)._ammoRemaining;

            stringBuilder.Append("~");
            stringBuilder.Append(pendingAmmo);

            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        // bounties
        foreach (Bounty bounty in playerCharacters[0]._sharedInfo._bounties)
        {
            // In section 4 each bounty is written as id~kill count. Completion is not stored; Load
            // works it out again.
            stringBuilder.Append(bounty._id);
            stringBuilder.Append("~");
            stringBuilder.Append(bounty._numKilled);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        // credits
        stringBuilder.Append(playerCharacters[0]._sharedInfo._credits._amount);
        // Section 5 is a single line holding the credit amount.
        stringBuilder.Append("\ndone\n");

        // cutscenes played IDs
        foreach (string s in globals.cutscenesPlayed)
        {
            stringBuilder.Append(s);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        // character position
        stringBuilder.Append(globals.playerCurrentPosition.x + "~" + globals.playerCurrentPosition.y + "~" + Application.loadedLevelName);
        // Section 7 is x~y~scene name, and both Save and Load use the current culture's number
        // format for the floats. Load opens the scene named here.
        stringBuilder.Append("\ndone\n");

        // last player start id
        stringBuilder.Append("done\n");

        // character's currently activated teleporter id
        stringBuilder.Append("done\n");

        // shop items
        foreach (string s in globals.shopOptionsAvailable)
        {
            stringBuilder.Append(s);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        // mission completion
        foreach (int i in globals.completedMissions)
        {
            stringBuilder.Append(i);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        // Sections 12 and 13 hold one value each. The difficulty is written as its enum name so
        // Load can turn it back with Enum.Parse.
        stringBuilder.Append(globals.currentMission);
        stringBuilder.Append("\ndone\n");

        stringBuilder.Append(globals.difficulty.ToString());
        stringBuilder.Append("\ndone\n");

        foreach (int id in globals.doorIdsOpened)
        {
            stringBuilder.Append(id);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        foreach (int id in globals.doorIdsWrongSwitchOrder)
        {
            stringBuilder.Append(id);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        foreach (int id in globals.switchIdsOn)
        {
            stringBuilder.Append(id);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        stringBuilder.Append(globals.battlesUntilPortalAvailable);
        stringBuilder.Append("\ndone\n");

        // portal abilities
        foreach (string s in globals.portalAbilitiesAvailable)
        {
            stringBuilder.Append(s);
            stringBuilder.Append("\n");
        }
        stringBuilder.Append("done\n");

        stringBuilder.Append(globals.lastCompletedMission);
        stringBuilder.Append("\ndone\n");

        // Creates the saves folder under the working directory if it is missing, and does nothing
        // if it already exists.
        Directory.CreateDirectory("saves");

        // StreamWriter replaces any existing file at this path.
        using (StreamWriter outputFile = new StreamWriter(fileName))
        {
            outputFile.Write(stringBuilder.ToString());
        }
    }

    /// <summary>
    /// Replaces the game state in Globals with the file's contents, then loads the saved scene. A
    /// missing file or a malformed line throws. If that happens after the clearing below, Globals
    /// is left partly reset.
    /// </summary>
    public void Load(string fileName)
    {
        string loadScene = string.Empty;
        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        // The item factory is taken from this same GameObject, so ItemFactory must sit beside this
        // component.
        ItemFactory itemFactory = GetComponent<ItemFactory>();
        List<PlayerCharacter> playerCharacters = globals.playerCharacters;
        using (StreamReader inputFile = new StreamReader(fileName))
        {
            // Discards the header line that Save writes.
            string line = inputFile.ReadLine();

            // Everything the file restores is cleared first, so parsed values are not added onto
            // the previous game's lists.
            playerCharacters.Clear();
            globals.cutscenesPlayed.Clear();
            globals.alreadyMadeChoices.Clear();
            globals.shopOptionsAvailable.Clear();
            globals.completedMissions.Clear();
            globals.doorIdsOpened.Clear();
            globals.doorIdsWrongSwitchOrder.Clear();
            globals.switchIdsOn.Clear();
            globals.treasureIdsOpened.Clear();
            globals.portalAbilitiesAvailable.Clear();
            globals.currentMission = 0;
            globals.cutsceneEnemyRanInto = string.Empty;
            globals.enemyIdsKilled = new List<int>();
            globals.enemyRanInto = null;
            globals.enemyTypesKilled = new List<string>();

            // section counts the done lines seen so far and decides where each other line goes.
            // Lines in sections 8 and 9, or after section 19, are ignored.
            int section = 0;
            // Collects one character's lines until charfinished arrives.
            List<string> pc = new List<string>();
            while ((line = inputFile.ReadLine()) != null)
            {
                if (line == "done")
                {
                    ++section;
                }
                else
                {
                    if (section == 0)
                    {
                        globals.enemyIdsKilled.Add(int.Parse(line));
                    }
                    else if (section == 1)
                    {
                        globals.treasureIdsOpened.Add(int.Parse(line));
                    }
                    else if (section == 2)
                    {
                        // A character is built only when charfinished arrives, using the twelve
                        // lines gathered in pc. The list is then emptied for the next character.
                        if (line == "charfinished")
                        {
                            // create PC
                            PlayerClass playerClass = PlayerAttributesFactory.GetPlayerClass(pc[1]);
                            SharedPlayerInfo playerInfo;

                            // The first character creates the shared info and each later character
                            // reuses it. All loaded characters therefore share one item list,
                            // bounty list and credit count.
                            if (playerCharacters.Count == 0)
                            {
                                playerInfo = new SharedPlayerInfo();
                            }
                            else
                            {
                                playerInfo = playerCharacters[0]._sharedInfo;
                            }

                            // Attributes are rebuilt from the class and name, and only the current
                            // hit points are restored from the file.
                            PlayerCharacter character = new PlayerCharacter(pc[0], playerClass, PlayerAttributesFactory.GetInitialAttributes(playerClass, pc[0]), playerInfo);
                            character._attributes.curHitPoints = int.Parse(pc[2]);
                            character.EquipItem(itemFactory.GetItem(pc[3]), "arms");
                            character.EquipItem(itemFactory.GetItem(pc[4]), "body");
                            character.EquipItem(itemFactory.GetItem(pc[5]), "legs");
                            // A slot saved as null has no tilde, so Split returns a single part.
                            // That is why the ammo part is read only when the slot actually holds
                            // an item.
                            character.EquipItem((Weapon)itemFactory.GetItem(pc[6].Split('~')[0]), "weapon1");
                            if (character._weapon1 != null)
                                character._weapon1._ammoRemaining = int.Parse(pc[6].Split('~')[1]);
                            character.EquipItem((Weapon)itemFactory.GetItem(pc[7].Split('~')[0]), "weapon2");
                            if (character._weapon2 != null)
                                character._weapon2._ammoRemaining = int.Parse(pc[7].Split('~')[1]);
                            character.EquipItem((Weapon)itemFactory.GetItem(pc[8].Split('~')[0]), "weapon3");
                            if (character._weapon3 != null)
                                character._weapon3._ammoRemaining = int.Parse(pc[8].Split('~')[1]);
                            character.EquipItem((Utility)itemFactory.GetItem(pc[9].Split('~')[0]), "utility1");
                            if (character._utility1 != null)
                                character._utility1._ammoRemaining = int.Parse(pc[9].Split('~')[1]);
                            character.EquipItem((Utility)itemFactory.GetItem(pc[10].Split('~')[0]), "utility2");
                            if (character._utility2 != null)
                                character._utility2._ammoRemaining = int.Parse(pc[10].Split('~')[1]);
                            character.EquipItem((Utility)itemFactory.GetItem(pc[11].Split('~')[0]), "utility3");
                            if (character._utility3 != null)
                                character._utility3._ammoRemaining = int.Parse(pc[11].Split('~')[1]);
                            playerCharacters.Add(character);
                            pc.Clear();
                        }
                        else
                        {
                            pc.Add(line);
                        }
                    }
                    else if (section == 3)
                    {
                        // Items, bounties and credits go to the first character's shared info.
                        // Section 2 must therefore contain at least one character, or these lines
                        // throw.
                        string[] splitLine = line.Split('~');
                        int amount = int.Parse(splitLine[1]);
                        Item theItem = itemFactory.GetItem(splitLine[0]);
                        // Ammo is set according to the item's slot. For any other slot the amount
                        // read is discarded.
                        if (theItem._slot == ItemSlot.Weapon)
                            ((Weapon)theItem)._ammoRemaining = amount;

                        if (theItem._slot == ItemSlot.Utility)
                            ((Utility)theItem)._ammoRemaining = amount;
                        playerCharacters[0]._sharedInfo._items.Add(theItem);
                    }
                    else if (section == 4)
                    {
                        string[] splitLine = line.Split('~');
                        Bounty bounty = BountyFactory.GetBounty(int.Parse(splitLine[0]));
                        bounty._numKilled = int.Parse(splitLine[1]);

                        // Completion is recalculated here. For example, a bounty with 5 kills and
                        // a total of 5 is marked complete.
                        if (bounty._numKilled >= bounty._totalToKill)
                            bounty._isComplete = true;
                        playerCharacters[0]._sharedInfo._bounties.Add(bounty);
                    }
                    else if (section == 5)
                    {
                        playerCharacters[0]._sharedInfo._credits._amount = int.Parse(line);
                    }
                    else if (section == 6)
                    {
                        globals.cutscenesPlayed.Add(line);
                    }
                    else if (section == 7)
                    {
                        string[] s = line.Split('~');
                        globals.playerCurrentPosition.x = float.Parse(s[0]);
                        globals.playerCurrentPosition.y = float.Parse(s[1]);
                        // The scene name is kept and only opened after the file has been closed.
                        loadScene = s[2];
                        globals.movePlayerToCurrentPosition = true;
                    }
                    else if (section == 10)
                    {
                        globals.shopOptionsAvailable.Add(line);
                    }
                    else if (section == 11)
                    {
                        // Convert.ToInt32 and int.Parse both throw on non-numeric text, so one
                        // malformed number stops the whole load.
                        globals.completedMissions.Add(Convert.ToInt32(line));
                    }
                    else if (section == 12)
                    {
                        globals.currentMission = Convert.ToInt32(line);
                    }
                    else if (section == 13)
                    {
                        // Enum.Parse matches the name Save wrote and throws on a name it does not
                        // know.
                        Difficulty diff = (Difficulty)System.Enum.Parse(typeof(Difficulty), line);
                        globals.difficulty = diff;
                    }
                    else if (section == 14)
                    {
                        globals.doorIdsOpened.Add(int.Parse(line));
                    }
                    else if (section == 15)
                    {
                        globals.doorIdsWrongSwitchOrder.Add(int.Parse(line));
                    }
                    else if (section == 16)
                    {
                        globals.switchIdsOn.Add(int.Parse(line));
                    }
                    else if (section == 17)
                    {
                        globals.battlesUntilPortalAvailable = int.Parse(line);
                    }
                    else if (section == 18)
                    {
                        globals.portalAbilitiesAvailable.Add(line);
                    }
                    else if (section == 19)
                    {
                        globals.lastCompletedMission = int.Parse(line);
                    }
                }
            }
        } // using StreamReader

        // Globals now points at the shared info that all loaded characters use. If the file held
        // no character, indexing the empty list throws here.
        globals.sharedPlayerInfo = playerCharacters[0]._sharedInfo;
        globals.playerStartSpawnId = 0;
        globals.currentSceneName = loadScene;
        // Opens the scene named in section 7. Without that section, loadScene stays empty.
        Application.LoadLevel(loadScene);
    }

    /// <summary>
    /// Loads the fixed autosave path. Any exception, including a missing file or a parse error,
    /// sends the player to the Title scene instead.
    /// </summary>
    public void LoadAutosave()
    {
        try
        {
            Load("saves\\Autosave.txt");
        }
        catch (Exception)
        {
            // no file found
            Application.LoadLevel("Title");
        }
    }

    /// <summary>
    /// Writes the music volume and then the effects volume, one per line, in the order LoadSettings
    /// reads them.
    /// </summary>
    public void SaveSettings()
    {
        MusicSFXManager musicSfxManager = GetComponent<MusicSFXManager>();
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(musicSfxManager._musicVolume);
        stringBuilder.Append("\n");
        stringBuilder.Append(musicSfxManager._sfxVolume);
        stringBuilder.Append("\n");

        Directory.CreateDirectory("saves");

        using (StreamWriter outputFile = new StreamWriter("saves\\settings.txt"))
        {
            outputFile.Write(stringBuilder.ToString());
        }
    }

    public void LoadSettings()
    {
        MusicSFXManager musicSfxManager = GetComponent<MusicSFXManager>();

        // Without a settings file, the current volumes are kept.
        if (!File.Exists(Path.GetFullPath("saves\\settings.txt")))
            return;

        using (StreamReader inputFile = new StreamReader("saves\\settings.txt"))
        {
            string line = inputFile.ReadLine();

            float volume = 0;
            // A line that does not parse, or a missing line where ReadLine returns null, leaves
            // that volume unchanged.
            if (float.TryParse(line, out volume))
            {
                musicSfxManager._musicVolume = volume;
            }

            line = inputFile.ReadLine();
            if (float.TryParse(line, out volume))
            {
                musicSfxManager._sfxVolume = volume;
            }
        }
    }
}
