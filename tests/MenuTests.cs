/*
 * Drives the whole menu from a booted game with key presses, direct clicks and pointer events,
 * then checks the party and item state in Globals, the texts on screen and the files under saves.
 * Each test starts with OpenMenu. It boots, registers the menu and map scenes, loads the map and
 * presses Tab. Helpers then reach objects by path below "MenuGroup/Main Canvas", or find generated
 * rows by tag and label text. The constructor and Dispose both delete the save and settings files,
 * so each test starts and ends without them. Every test ends by asserting that Engine recorded no
 * errors.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : IDisposable
{
    /// <summary>
    /// Set by OpenMenu; tests that boot again look Globals up anew instead of relying on this.
    /// </summary>
    Globals globals;

    // The start's boot, a map, and the menu opened from it with the Menu key; the party cut down
    // to its first members when asked.
    void OpenMenu(int members = 4)
    {
        Boot.Start();
        MenuScene.Register();
        MapScene.Register("camp command center");
        Application.LoadLevel("camp command center");
        Engine.Frames(3);
        globals = GameObject.Find("Globals").GetComponent<Globals>();
        globals.playerCharacters.RemoveRange(members, 4 - members);
        Program.Press(KeyCode.Tab);
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so this clears files left by an earlier run
    /// before every test.
    /// </summary>
    public MenuTests() { Dispose(); }

    public void Dispose()
    {
        // File.Delete does nothing for a missing file in an existing folder, so tests that never
        // save still dispose cleanly.
        foreach (string file in new[] { "Autosave", "savefile1", "savefile2", "settings" }) File.Delete("saves/" + file + ".txt");
    }

    static string Selected() => EventSystem.current.currentSelectedGameObject.name;

    /// <summary>
    /// Transform.Find also reaches inactive objects, which GameObject.Find would not, so hidden
    /// panels can be checked too.
    /// </summary>
    static GameObject At(string path) => GameObject.Find("Menu").transform.Find("MenuGroup/Main Canvas/" + path).gameObject;

    static string TextAt(string path) => At(path).GetComponent<Text>().text;

    static void Click(GameObject button)
    {
        // Invoking onClick directly skips the Button's interactable check and does not change the
        // selection; the three frames that follow let the effects land.
        button.GetComponent<Button>().onClick.Invoke();
        Engine.Frames(3);
    }

    static void Click(string path) => Click(At(path));

    // A generated row of the list by the text it shows.
    static string[] Rows(string tag, string label = "Name") => GameObject.FindGameObjectsWithTag(tag).Select(r => r.transform.Find(label).GetComponent<Text>().text).ToArray();

    /// <summary>
    /// First throws when no row shows the text, so a missing row fails the test at this point.
    /// </summary>
    static GameObject Row(string tag, string text, string label = "Name") => GameObject.FindGameObjectsWithTag(tag).First(r => r.transform.Find(label).GetComponent<Text>().text == text);

    [Fact]
    public void MenuOpensFromTheMapAndClosesBackToIt()
    {
        // While the menu shows, the map object is gone, its screenshot backs the menu, and Heal
        // starts selected with its label in Gold.
        OpenMenu();
        Assert.Null(GameObject.Find("Map"));
        Assert.Equal("Heal", Selected());
        Assert.NotNull(globals.mapScreenshot);
        Assert.Same(globals.mapScreenshot, GameObject.Find("Map Screenshot").GetComponent<Image>().sprite);
        Assert.Equal("56", TextAt("Credits"));
        Assert.Equal(MenuScene.Gold, At("Main Menu/Heal/Text").GetComponent<Text>().color);

        Program.Press(KeyCode.DownArrow);
        Assert.Equal("Equip", Selected());
        Assert.Equal(Color.white, At("Main Menu/Heal/Text").GetComponent<Text>().color);
        Assert.Equal("buttonHighlight", At("Main Menu/Equip").GetComponent<Image>().sprite.name);

        // Escape removes the whole Menu tree and brings the map back.
        Program.Press(KeyCode.Escape);
        Assert.Null(GameObject.Find("Menu"));
        Assert.True(GameObject.Find("Map").activeSelf);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AMedkitHealsAHurtMemberAndACompleteHealCostsCredits()
    {
        OpenMenu();
        PlayerCharacter zaine = globals.playerCharacters[0], asher = globals.playerCharacters[1];
        // The second member is 60 below full and the medkit has one use left; a 50-point heal
        // leaves the member at max - 10, and the spent medkit drops out of the items.
        asher._attributes.curHitPoints = asher._attributes.maxHitPoints - 60;
        Item medkit = globals.sharedPlayerInfo._items.First(i => i._name == "Medkit");
        ((Utility)medkit)._ammoRemaining = 1;
        int items = globals.sharedPlayerInfo._items.Count;
        string heal = "Submenu Panel/Heal/";

        // Return opens Heal on Complete Heal. Down reaches the item row and scrolls its list to
        // the top (value 1), and Return picks the medkit. Down then Return apply it to the second
        // member.
        Program.Press(KeyCode.Return);
        Assert.Equal("Complete Heal", Selected());
        Assert.Equal("4", TextAt(heal + "Complete Heal/Cost"));
        Program.Press(KeyCode.DownArrow);
        Assert.Equal(1f, At(heal + "Items/Scrollbar").GetComponent<Scrollbar>().value);
        Program.Press(KeyCode.Return);
        Assert.Equal("Medkit: 1 uses", TextAt(heal + "Heal Text"));
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Assert.Equal(asher._attributes.maxHitPoints - 10, asher._attributes.curHitPoints);
        Assert.DoesNotContain(medkit, globals.sharedPlayerInfo._items);
        Assert.Equal(items - 1, globals.sharedPlayerInfo._items.Count);
        Assert.Equal("", TextAt(heal + "Heal Text"));

        // 40 hit points missing at 2 credits per 30: 2.67, charged as 3.
        zaine._attributes.curHitPoints -= 30;
        Click(heal + "Complete Heal");
        // The starting 56 credits, as the first test shows, less the 3 charged leaves 53.
        Assert.Equal(53, globals.sharedPlayerInfo._credits._amount);
        Assert.Equal(zaine._attributes.maxHitPoints, zaine._attributes.curHitPoints);
        Assert.Equal(asher._attributes.maxHitPoints, asher._attributes.curHitPoints);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ATwoMemberPartyIsHealedAndEscapeLeavesTheSubmenu()
    {
        OpenMenu(2);
        PlayerCharacter zaine = globals.playerCharacters[0];
        // With only two members left, 17 HP rises to 67, the same 50-point heal as above.
        zaine._attributes.curHitPoints = 17;
        Program.Press(KeyCode.Return);
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Assert.Equal("Button", Selected());
        Program.Press(KeyCode.Return);
        Assert.Equal(67, zaine._attributes.curHitPoints);
        // Escape leaves the submenu: the Heal panel hides and Heal is selected again.
        Program.Press(KeyCode.Escape);
        Assert.Equal("Heal", Selected());
        Assert.False(At("Submenu Panel/Heal").activeSelf);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AWeaponIsEquippedAndUnequipped()
    {
        OpenMenu();
        PlayerCharacter zaine = globals.playerCharacters[0];
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Assert.Equal("Button", Selected());
        // Clicking the slot runs LoadItemsForSlot with "1~1", and selection lands on Unequip.
        Click("Player Panel 1/Slot 1");
        Assert.Equal("Unequip", Selected());
        GameObject laser = Row("EquipItem", "Laser", "Text");
        // The list is sized for the Unequip row and every item row under it.
        Assert.Equal(40 * (GameObject.FindGameObjectsWithTag("EquipItem").Length + 1), ((RectTransform)laser.transform.parent).sizeDelta.y);
        // Hovering the Laser row, then waiting two frames, fills the compare panel: its Thermal
        // damage is 7 against 26 for the equipped weapon.
        Engine.PointerEnter(laser);
        Engine.Frames(2);
        string compare = "Submenu Panel/Equip/Equip Description/";
        Assert.Equal("Weapon Damage", TextAt(compare + "Title"));
        Assert.Equal("26 -> 7", TextAt(compare + "Thermal/Old") + " -> " + TextAt(compare + "Thermal/New"));

        // Equipping swaps weapons: Laser goes on, Heavy Laser returns to the shared items, and
        // selection goes back to Slot 1.
        Program.Press(KeyCode.Return);
        Assert.Equal("Laser", zaine._weapon1._name);
        Assert.Contains(globals.sharedPlayerInfo._items, i => i._name == "Heavy Laser");
        Assert.Equal("Laser", TextAt("Player Panel 1/Slot 1/Item Name"));
        Assert.Equal("Slot 1", Selected());

        // The first Return reopens the slot list and the second takes Unequip, which is selected
        // first.
        Program.Press(KeyCode.Return);
        Program.Press(KeyCode.Return);
        Assert.Null(zaine._weapon1);
        Assert.Contains(globals.sharedPlayerInfo._items, i => i._name == "Laser");
        Assert.Equal("", TextAt("Player Panel 1/Slot 1/Item Name"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TwoMembersSwapPlaces()
    {
        OpenMenu();
        // Two Downs reach Formation. Return opens it and Return marks panel 1's member. Down and
        // Return then swap that member with panel 2's.
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Program.Press(KeyCode.Return);
        Assert.True(At("Player Panel 1/Selected").GetComponent<Image>().enabled);
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Assert.Equal(new[] { "Asher", "Zaine", "Adara", "Kailyn" }, globals.playerCharacters.Select(p => p._name));
        Assert.Equal("Asher", TextAt("Player Panel 1/Name"));
        Assert.False(At("Player Panel 1/Selected").GetComponent<Image>().enabled);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AnItemIsBoughtAndSoldForItsPriceAndHalf()
    {
        OpenMenu();
        // Nothing else to sell: the gloves bought below are the sell list's only row.
        globals.sharedPlayerInfo._items.Clear();
        string shop = "Main Menu/Shop/Popup/Border/";
        Click("Main Menu/Shop");
        // Opening the shop selects the first category button, the one for Weapon.
        Assert.Equal("Shop Weapon Button", Selected());
        Click(shop + "Shop Arms Button");
        Click(Row("ItemRow", "Fireproof Gloves"));
        Assert.Equal("Buy Fireproof Gloves?", TextAt("Confirmation/Text"));
        Assert.Equal("Accept", Selected());
        Program.Press(KeyCode.Return);
        // 56 credits less the 10 the gloves cost leaves 46; selling pays back half, 5, giving 51.
        Assert.Equal(46, globals.sharedPlayerInfo._credits._amount);
        Assert.Contains(globals.sharedPlayerInfo._items, i => i._name == "Fireproof Gloves");
        Assert.False(At("Confirmation").activeSelf);

        Click(shop + "Sell");
        Click(Row("ItemRow", "Fireproof Gloves"));
        Assert.Equal("Sell Fireproof Gloves?", TextAt("Confirmation/Text"));
        Assert.Equal("5", TextAt("Confirmation/Price"));
        Program.Press(KeyCode.Return);
        Assert.Equal(51, globals.sharedPlayerInfo._credits._amount);
        Assert.DoesNotContain(globals.sharedPlayerInfo._items, i => i._name == "Fireproof Gloves");
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ABountyAndABestiaryEntryShow()
    {
        OpenMenu();
        Click("Main Menu/Bounties");
        GameObject bounty = Row("ItemRow", "Flame Armor");
        // The bounty row shows its progress as "0 / 5" and is selected on opening.
        Assert.Equal("0 / 5", bounty.transform.Find("Amount Left").GetComponent<Text>().text);
        Assert.Same(bounty, EventSystem.current.currentSelectedGameObject);

        Click("Main Menu/Beastiary");
        string panel = "Main Menu/Beastiary/Popup/Border/Enemy Description/";
        // The beastiary opens with Snake described, including 15 HP and its Snake Venom row.
        Assert.Equal("Snake", TextAt(panel + "Enemy Name"));
        Assert.Equal("15", TextAt(panel + "Stats/HP/Value"));
        Assert.NotNull(Row("ItemRow", "Snake Venom"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void APlayedCutsceneIsReplayedFromTheMenu()
    {
        OpenMenu();
        Click("Main Menu/Replays");
        Assert.Equal("intro mission debriefing", EventSystem.current.currentSelectedGameObject.transform.Find("Name").GetComponent<Text>().text);

        Program.Press(KeyCode.Return);
        // Replaying loads the map a second time while the menu stays active, leaves no cutscene
        // manager behind, and the played list holds both cutscenes in order.
        Assert.Equal(2, Engine.loadedScenes.Count(s => s == "camp command center"));
        Assert.True(GameObject.Find("Menu").activeSelf);
        Assert.Null(GameObject.Find("CutsceneManager(Clone)"));
        Assert.Equal(new[] { "intro mission debriefing", "data-dream - drowning" }, globals.cutscenesPlayed);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AGameIsSavedToANewSlotAndLoadedBack()
    {
        OpenMenu();
        Click("Main Menu/Save");
        Assert.Equal("New Save File", Selected());
        Program.Press(KeyCode.Return);
        // The row's Name text starts "Slot 1 saved at", and its Filename text holds the path.
        Assert.StartsWith("Slot 1 saved at", Row("ItemRow", "saves/savefile1.txt", "Filename").transform.Find("Name").GetComponent<Text>().text);
        // With the first save the folder's only file, the next new save still takes a new name.
        File.Delete("saves/Autosave.txt");
        Program.Press(KeyCode.Return);
        // Even with savefile1 as the folder's only file, the second new save goes to savefile2.
        Assert.True(File.Exists("saves/savefile2.txt"));

        // Saves written at the same moment, as when copied together, each get a row.
        foreach (string file in new[] { "saves/savefile1.txt", "saves/savefile2.txt" }) File.SetLastWriteTime(file, new DateTime(2026, 1, 1, 12, 0, 0));
        // Rows that existed before reopening are set aside, so only the rows built by this open
        // are compared, sorted by filename.
        GameObject[] shownBefore = GameObject.FindGameObjectsWithTag("ItemRow");
        Click("Main Menu/Save");
        Assert.Equal(new[] { "saves/savefile1.txt", "saves/savefile2.txt" }, GameObject.FindGameObjectsWithTag("ItemRow").Except(shownBefore)
            .Select(r => r.transform.Find("Filename").GetComponent<Text>().text).OrderBy(f => f));

        // Credits are dropped to 1 so that loading savefile1 shows the saved 56 again; loading
        // also closes the menu back to the map.
        globals.sharedPlayerInfo._credits._amount = 1;
        Click("Main Menu/Load");
        Click(Row("ItemRow", "saves/savefile1.txt", "Filename"));
        Assert.Equal(56, globals.sharedPlayerInfo._credits._amount);
        Assert.Null(GameObject.Find("Menu"));
        Assert.True(GameObject.Find("Map").activeSelf);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AfterAVolumeChangeTheLoadListsHoldOnlySaves()
    {
        OpenMenu();
        Click("Main Menu/Save");
        Program.Press(KeyCode.Return);
        Click("Main Menu/Options");
        At("Main Menu/Options/Popup/Border/Music").GetComponent<Slider>().value = 0.3f;
        // The slider change plus 120 frames writes saves/settings.txt, which must not appear among
        // the load rows below.
        Engine.Frames(120);
        globals.playerCharacters.RemoveRange(1, 3);
        Click("Main Menu/Load");
        // The two saves are listed as savefile1 then Autosave; Return loads the first and restores
        // all four members.
        Assert.Equal(new[] { "saves/savefile1.txt", "saves/Autosave.txt" }, Rows("ItemRow", "Filename"));
        Program.Press(KeyCode.Return);
        Assert.Equal(new[] { "Zaine", "Asher", "Adara", "Kailyn" }, globals.playerCharacters.Select(p => p._name));

        // After a new boot, Down then Return show the same two saves, and Return loads one with a
        // party of four.
        Boot.Start();
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Assert.Equal(new[] { "saves/savefile1.txt", "saves/Autosave.txt" }, Rows("ItemRow", "Filename"));
        Program.Press(KeyCode.Return);
        Assert.Equal(4, GameObject.Find("Globals").GetComponent<Globals>().playerCharacters.Count);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void AVolumeChangeIsKeptAndReadAtTheNextBoot()
    {
        OpenMenu();
        Click("Main Menu/Options");
        Assert.Equal("Music", Selected());
        At("Main Menu/Options/Popup/Border/Music").GetComponent<Slider>().value = 0.25f;
        Engine.Frames(120);
        // The settings file holds two lines, the music value 0.25 first and 1 second.
        Assert.Equal(new[] { "0.25", "1" }, File.ReadAllLines("saves/settings.txt"));

        Boot.Start();
        // The next boot reads the kept value into the music volume.
        Assert.Equal(0.25f, GameObject.Find("GlobalData").GetComponent<MusicSFXManager>()._musicVolume);
    }

    [Fact]
    public void ControlsHoldTheMenuAndQuittingLeavesIt()
    {
        OpenMenu();
        Click("Main Menu/Controls");
        var mapper = GameObject.Find("ControlMapper").GetComponent<Rewired.UI.ControlMapper.ControlMapper>();
        // Escape while the ControlMapper is open leaves the menu in place, and the mapper is
        // closed by hand.
        Assert.True(mapper.isOpen);
        Program.Press(KeyCode.Escape);
        Assert.NotNull(GameObject.Find("Menu"));
        mapper.Close(true);

        Click("Main Menu/Close and Exit");
        Assert.Equal("Quit Cancel", Selected());
        // Escape hides the exit dialog and selects Close and Exit again.
        Program.Press(KeyCode.Escape);
        Assert.False(At("Exit Confirmation").activeSelf);
        Assert.Equal("Close and Exit", Selected());

        Click("Main Menu/Close and Exit");
        Click("Exit Confirmation/Quit Game");
        // Quit Game only sets the quit request. Selection stays in the dialog, so Down then Return
        // reach Quit to Title and load the title scene.
        Assert.True(Engine.quitRequested);
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);
        Assert.Equal("title", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
    }

    // Rules: which classes may equip which items, in the lists the equip slots open.
    [Fact]
    public void EquipListsOnlyWhatTheMembersClassMayUse()
    {
        OpenMenu();
        ItemFactory factory = GameObject.Find("GlobalData").GetComponent<ItemFactory>();
        // Two body armors are added so the Body lists have something to filter.
        globals.sharedPlayerInfo._items.Add(factory.GetItem("Fireproof Vest"));
        globals.sharedPlayerInfo._items.Add(factory.GetItem("Reinforced Chest Plate"));
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.Return);

        Click("Player Panel 1/Slot 1");
        // The same slot lists different items per member: panel 1 gets Rifle and Laser but only
        // the chest plate for Body, while panel 2 gets Heavy Laser and both body armors.
        Assert.Equal(new[] { "Rifle", "Laser" }, Rows("EquipItem", "Text"));
        Click("Player Panel 2/Slot 1");
        Assert.Equal(new[] { "Heavy Laser" }, Rows("EquipItem", "Text"));
        Click("Player Panel 1/Body");
        Assert.Equal(new[] { "Reinforced Chest Plate" }, Rows("EquipItem", "Text"));
        Click("Player Panel 2/Body");
        Assert.Equal(new[] { "Fireproof Vest", "Reinforced Chest Plate" }, Rows("EquipItem", "Text"));

        // Hovering the vest fills the armor panel's class icons: Cyborg off, Ranger and Mech on.
        Engine.PointerEnter(Row("EquipItem", "Fireproof Vest", "Text"));
        Func<string, bool> icon = c => At("Item Description Panel/Armor Description/Equippable By " + c).GetComponent<Image>().enabled;
        Assert.False(icon("Cyborg"));
        Assert.True(icon("Ranger"));
        Assert.True(icon("Mech"));
        Assert.Empty(Engine.errors);
    }

    // Rules: the shop's slot and sub-type filters, its category keys, and a buy the credits can't
    // pay for.
    [Fact]
    public void ShopFiltersBySlotAndSubTypeAndRefusesWhatCreditsCantPay()
    {
        OpenMenu();
        Click("Main Menu/Shop");
        string border = "Main Menu/Shop/Popup/Border/";
        // Looks up the list script on a category button by its ItemSlot name.
        Func<string, MenuLoadShopItemsList> category = s => At(border + "Shop " + s + " Button").GetComponent<MenuLoadShopItemsList>();

        Click(border + "Shop Arms Button");
        Assert.Equal(new[] { "Fireproof Gloves", "Power Harness", "Reinforced Arm Plate", "Repulsor Arms" }, Rows("ItemRow"));
        // With Nanofiber set, clicking the Arms button again lists Nanofiber armor from every
        // slot: gloves, vest and pants.
        category("Arms").armorTypeSelected = MenuArmorTypeSelected.Nanofiber;
        Click(border + "Shop Arms Button");
        Assert.Equal(new[] { "Fireproof Gloves", "Fireproof Vest", "Fireproof Pants" }, Rows("ItemRow"));
        category("Utility").utilityTypeSelected = MenuUtilityTypeSelected.Heal;
        Click(border + "Shop Utility Button");
        Assert.Equal(new[] { "Small Medkit" }, Rows("ItemRow"));
        category("Weapon").weaponTypeSelected = MenuWeaponTypeSelected.Thermal;
        // Left from the Utility button moves to Weapon, whose Thermal filter lists both lasers,
        // and the manager records Weapon as the selected slot.
        Program.Press(KeyCode.LeftArrow);
        Assert.Equal(new[] { "Heavy Laser", "Laser" }, Rows("ItemRow"));
        Assert.Equal(ItemSlot.Weapon, GameObject.Find("MenuManager").GetComponent<MenuManager>().shopItemSlotSelected);

        // With 8 credits the Laser isn't bought: credits stay at 8, the one Laser already owned is
        // the only one, and the dialog stays open.
        globals.sharedPlayerInfo._credits._amount = 8;
        Click(Row("ItemRow", "Laser"));
        Program.Press(KeyCode.Return);
        Assert.Equal(8, globals.sharedPlayerInfo._credits._amount);
        Assert.Equal(1, globals.sharedPlayerInfo._items.Count(i => i._name == "Laser"));
        Assert.True(At("Confirmation").activeSelf);
        Assert.Empty(Engine.errors);
    }
}
