/*
 * Builds the menu scene's object tree and Inspector values in code, so the real menu scripts can
 * run under the test engine. Register hands Engine a factory for the scene named "menu", and that
 * factory, Build, creates the root, the MenuManager, the heal and equip submenus, the item
 * description panels, four party panels, the main-menu buttons with their popups, and the exit and
 * buy/sell dialogs. Make creates the objects and the helpers share the rest of the work. Texts
 * fills in text paths. List makes a scroll view around a hidden template row. Main and Popup make
 * the main-menu buttons and register their popups with the manager. Call attaches On Click
 * entries. Each script's fields are filled right after the script is added, and panels, dialogs
 * and popups are hidden only after everything beneath them exists.
 */
using System;
using System.Reflection;
using Rewired.UI.ControlMapper;
using UnityEngine;
using UnityEngine.UI;

// Stands in for one entry of a button's On Click list in the Inspector: Unity keeps these calls
// (target, method, argument) with the button, clones them with it and runs them before the
// listeners that scripts add.
public class OnClickCall : MonoBehaviour
{
    /// <summary>
    /// Object whose public method is looked up by name at click time; the lookup uses the target's
    /// runtime type.
    /// </summary>
    public UnityEngine.Object target;
    public string method;
    /// <summary>
    /// Text form of the one argument, converted to the method's first parameter type, so "True"
    /// reaches a bool parameter as true; it is not used for a parameterless method.
    /// </summary>
    public string argument;

    /// <summary>
    /// The fields are read inside the listener, not in Awake, because Call sets them only after
    /// AddComponent, which may already have run Awake.
    /// </summary>
    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            // GetMethod(string) matches by name alone, so the name must belong to one public
            // method of the target; an overloaded name makes GetMethod throw.
            MethodInfo m = target.GetType().GetMethod(method);
            ParameterInfo[] p = m.GetParameters();
            // A parameterless method is invoked with a null argument array; otherwise only the
            // first parameter is filled, e.g. "1~2" stays a string for a string parameter.
            m.Invoke(target, p.Length == 0 ? null : new[] { Convert.ChangeType(argument, p[0].ParameterType) });
        });
    }
}

// Fixture: the "menu" scene that MenuButton loads additively, holding the objects and Inspector
// values that MenuManager and the menu scripts look up.
public static class MenuScene
{
    /// <summary>
    /// Shared with the tests, which compare the selected main-menu label's color with it.
    /// </summary>
    public static readonly Color Gold = new Color(1, 0.8f, 0);

    /// <summary>
    /// Build runs only when Engine calls the factory, not at registration, so each call of the
    /// factory produces a new tree.
    /// </summary>
    public static void Register() { Engine.RegisterScene("menu", () => Build()); }

    /// <summary>
    /// Each call adds one more OnClickCall, so a button can hold several entries, such as
    /// SetMenuOptionSelected followed by ActivateCharacterPanels; argument stays null for
    /// parameterless methods.
    /// </summary>
    static void Call(Component button, UnityEngine.Object target, string method, string argument = null)
    {
        OnClickCall call = button.gameObject.AddComponent<OnClickCall>();
        call.target = target;
        call.method = method;
        call.argument = argument;
    }

    // Text children along paths such as "Stats/HP/Value", made where missing.
    static void Texts(GameObject root, params string[] paths)
    {
        foreach (string path in paths)
        {
            GameObject go = root;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                // Transform.Find searches only direct children, so the path is resolved one
                // segment at a time and existing objects are reused; repeating a path creates
                // nothing new.
                Transform t = go.transform.Find(parts[i]);
                // Inner segments become plain objects and only the last becomes a Text. For
                // "Stats/HP/Value", Stats and HP come from Make.Object and Value from Make.Text,
                // and a segment that already exists is kept as it is.
                go = t != null ? t.gameObject : i < parts.Length - 1 ? Make.Object(parts[i], go) : Make.Text(parts[i], go).gameObject;
            }
        }
    }

    // A scroll view with its content and a hidden template row that the list scripts clone.
    static GameObject List(GameObject parent, string name, string row, params Type[] components)
    {
        // Returns the template row, not the view; a caller reaches Content as the row's parent, as
        // the sell list does.
        GameObject view = Make.Object(name, parent, typeof(ScrollRect));
        Scrollbar scrollbar = Make.Object("Scrollbar", view, typeof(Scrollbar), typeof(SnapToRightSide)).GetComponent<Scrollbar>();
        GameObject content = Make.Object("Content", view);
        // The row is a button under Content; the caller's extra component types are added after
        // ScrollWhenNeeded and SelectGameObjectOnHover.
        GameObject copy = Make.Button(row, content, typeof(ScrollWhenNeeded), typeof(SelectGameObjectOnHover)).gameObject;
        foreach (Type t in components) copy.AddComponent(t);
        // The template holds the scrollbar reference, so every copy made from it points at the
        // same scrollbar of this view.
        copy.GetComponent<ScrollWhenNeeded>().scrollbar = scrollbar;
        Texts(copy, "Name");
        // Hidden, so the template itself is neither shown nor selectable.
        copy.SetActive(false);
        return copy;
    }

    static Button Main(GameObject menu, string name, params Type[] components)
    {
        // Every main-menu button gets both selection components and a child named "Text" showing
        // the button's name; the tests read its color through "Main Menu/<name>/Text".
        Button b = Make.Button(name, menu, typeof(HighlightWhenSelected), typeof(ChangeColorWhenSelected));
        foreach (Type t in components) b.gameObject.AddComponent(t);
        // The highlighted sprite is the first sprite loaded from the "buttonHighlight" resources;
        // a test checks that name on the Equip button's Image after selection moves there.
        b.spriteState = new SpriteState { highlightedSprite = Resources.LoadAll<Sprite>("buttonHighlight")[0] };
        Make.Text("Text", b.gameObject, name);
        return b;
    }

    /// <summary>
    /// Puts "Popup" under the button and adds it to mainMenuPopups, which Build hides in one pass
    /// at the end; the inner Border is returned, so the popup itself is Border's parent.
    /// </summary>
    static GameObject Popup(MenuManager manager, Button button)
    {
        GameObject popup = Make.Object("Popup", button.gameObject);
        manager.mainMenuPopups.Add(popup);
        return Make.Object("Border", popup);
    }

    static GameObject Build()
    {
        GameObject root = Make.Object("Menu");
        // Names the root made just above, "Menu", which the tests also find with GameObject.Find.
        Make.Object("Scene Creation", root, typeof(SceneCreation)).GetComponent<SceneCreation>().sceneGameObjectName = "Menu";
        // Kept in a local so the Controls button's On Click entry can target it.
        ControlMapper mapper = Make.Object("ControlMapper", root, typeof(ControlMapper)).GetComponent<ControlMapper>();
        MenuManager manager = Make.Object("MenuManager", root, typeof(MenuManager)).GetComponent<MenuManager>();
        manager.acceptSound = Make.Clip("MenuAccept");
        manager.cancelSound = Make.Clip("MenuCancel");
        manager.menuItemSelectedColor = Gold;

        GameObject group = Make.Object("MenuGroup", root, typeof(CanvasGroup), typeof(FadeInMenu));
        // Starts fully transparent, with FadeInMenu on the same object.
        group.GetComponent<CanvasGroup>().alpha = 0;
        Make.Object("Map Screenshot", group, typeof(Image), typeof(ShowScreenshot));
        // One object is stored in manager.mainCanvas and kept as canvas, the parent of every panel
        // below.
        GameObject canvas = manager.mainCanvas = Make.Object("Main Canvas", group);
        GameObject menu = manager.mainMenu = Make.Object("Main Menu", canvas);
        Make.Text("Credits", canvas).gameObject.AddComponent<MenuUpdateCredits>();
        // The Dim All object exists with its Image turned off.
        Make.Object("Dim All", canvas, typeof(Image)).GetComponent<Image>().enabled = false;

        // Submenus: heal, equip.
        GameObject submenus = Make.Object("Submenu Panel", canvas);
        GameObject healPanel = Make.Object("Heal", submenus);
        Button completeHeal = Make.Button("Complete Heal", healPanel, typeof(MenuDoCompleteHeal));
        Texts(completeHeal.gameObject, "Cost");
        Make.Column(completeHeal);
        Make.Text("Heal Text", healPanel).gameObject.AddComponent<MenuSetHealText>();
        // The template sits under Heal/Items/Content; the Ammo text, calls and component added
        // below all go onto it, so every copy has them.
        GameObject healRow = List(healPanel, "Items", "Heal Row", typeof(ItemReference));
        Texts(healRow, "Ammo");
        // Two entries on the template, in this order: SetMenuOptionSelected("Heal"), then
        // ActivateCharacterPanels, both on the manager.
        Call(healRow.GetComponent<Button>(), manager, "SetMenuOptionSelected", "Heal");
        Call(healRow.GetComponent<Button>(), manager, "ActivateCharacterPanels");
        healRow.AddComponent<MenuSetManagerItem>();

        GameObject equipPanel = Make.Object("Equip", submenus);
        LoadEquippableItemsInMenu equip = equipPanel.AddComponent<LoadEquippableItemsInMenu>();
        equip.equipMenu = equipPanel;
        equip.unequip = Make.Button("Unequip", equipPanel, typeof(MenuDoUnequip)).gameObject;
        equip.noItemsToEquipLabel = Make.Text("No Items", equipPanel).gameObject;
        GameObject compare = Make.Object("Equip Description", equipPanel);
        Texts(compare, "Title", "UtilityOld", "UtilityNew");
        // Each stat gets an Old and a New text, e.g. "Thermal/Old" and "Thermal/New", which the
        // equip test reads as a pair.
        foreach (string stat in new[] { "Ballistic", "Thermal", "Chemical", "Nuclear", "AOE Range", "Ammo" }) Texts(compare, stat + "/Old", stat + "/New");
        // The equip template is both returned by List and stored in equip.itemCopy, and all five
        // component types travel with each copy.
        GameObject equipRow = equip.itemCopy = List(equipPanel, "Items", "Equip Row", typeof(ItemReference), typeof(MenuDoEquip), typeof(LoadEquipDescription), typeof(LoadItemDescription), typeof(ChangeColorToPlayerClass));
        Texts(equipRow, "Text", "Ammo");
        // Every equip row's LoadEquipDescription points at the one shared compare panel.
        equipRow.GetComponent<LoadEquipDescription>().equipDescriptionPanel = compare;
        // Both submenu panels are tagged "SubMenu" before being hidden.
        healPanel.tag = equipPanel.tag = "SubMenu";
        healPanel.SetActive(false);
        equipPanel.SetActive(false);

        // What the equip rows tell of an item: its values and which classes may equip it.
        GameObject described = Make.Object("Item Description Panel", canvas);
        // Builds one hidden panel under Item Description Panel: the given texts, then three shared
        // ones, then one Image for each PlayerClass value, e.g. "Equippable By Ranger".
        Func<string, string[], GameObject> describe = (name, texts) =>
        {
            GameObject panel = Make.Object(name + " Description", described);
            Texts(panel, texts);
            Texts(panel, "Item Name Label", "Ammo Amount", "AOE Range");
            foreach (PlayerClass c in Enum.GetValues(typeof(PlayerClass))) Make.Object("Equippable By " + c, panel, typeof(Image));
            panel.SetActive(false);
            return panel;
        };
        // The three panels are set on the template's LoadItemDescription, so every equip row
        // shares them.
        LoadItemDescription description = equipRow.GetComponent<LoadItemDescription>();
        description.weaponDescription = describe("Weapon", new[] { "Ballistic Damage", "Thermal Damage", "Chemical Damage", "Nuclear Damage" });
        description.utilityDescription = describe("Utility", new[] { "Description" });
        description.armorDescription = describe("Armor", new[] { "Ballistic Armor", "Thermal Armor", "Chemical Armor", "Nuclear Armor" });

        // The party: one panel per member, with its slots and the character button.
        for (int position = 1; position <= 4; position++)
        {
            GameObject panel = Make.Object("Player Panel " + position, canvas, typeof(Image), typeof(UpdatePlayerMenuInfo));
            panel.GetComponent<UpdatePlayerMenuInfo>().position = position;
            Make.Object("Portrait", panel, typeof(Image));
            Make.Text("Name", panel);
            string[] slots = { "Slot 1", "Slot 2", "Slot 3", "Arms", "Body", "Legs" };
            for (int i = 0; i < slots.Length; i++)
            {
                Button slot = Make.Button(slots[i], panel);
                Texts(slot.gameObject, "Item Name", "Ammo");
                Make.Object("Icon", slot.gameObject, typeof(Image));
                // The argument packs slot number and panel position as "slot~position": Slot 1 on
                // panel 2 passes "1~2", and Body on panel 3 passes "5~3".
                Call(slot, equip, "LoadItemsForSlot", (i + 1) + "~" + position);
            }
            Make.Object("HP", panel, typeof(Image));
            // HP was made on the line above, so only its Value text is added under it.
            Texts(panel, "HP/Value");
            Make.Object("Dimmer", panel, typeof(Image));
            Make.Object("Selected", panel, typeof(Image));
            Button character = Make.Button("Button", panel, typeof(MenuDoHeal), typeof(MenuDoFormation));
            character.GetComponent<MenuDoHeal>().characterIndex = character.GetComponent<MenuDoFormation>().characterIndex = position - 1;
            // Character buttons start non-interactable and are collected in characterButtons in
            // panel order.
            character.interactable = false;
            manager.characterButtons.Add(character.gameObject);
        }
        // The buttons go to Make.Column in the same order they were added to characterButtons.
        Make.Column(manager.characterButtons.ConvertAll(b => b.GetComponent<Button>()).ToArray());

        // The main menu's buttons, each with what it opens.
        Button heal = Main(menu, "Heal", typeof(SelectAsMainMenuButton), typeof(MenuLoadHealPanelData), typeof(SetAsInitialButton));
        // Heal is the button with SetAsInitialButton; the tests find it selected when the menu
        // opens.
        MenuLoadHealPanelData healData = heal.GetComponent<MenuLoadHealPanelData>();
        healData.healPanel = healPanel;
        healData.itemCopy = healRow;
        healData.completeHeal = completeHeal.gameObject;

        Button equipButton = Main(menu, "Equip");
        Button formation = Main(menu, "Formation");
        // Equip and Formation share their setup: b.name, "Equip" or "Formation", goes to
        // SetMenuOptionSelected before the character panels are activated.
        foreach (Button b in new[] { equipButton, formation })
        {
            Call(b, manager, "SetMenuOptionSelected", b.name);
            Call(b, manager, "ActivateCharacterPanels");
            b.gameObject.AddComponent<SelectAsMainMenuButton>().disableClosingSubmenus = true;
        }

        Button shop = Main(menu, "Shop", typeof(SelectAsMainMenuButton));
        // shopPopup is Border's parent and holds the lists and title, while the category and Sell
        // buttons go into Border.
        GameObject shopBorder = Popup(manager, shop), shopPopup = shopBorder.transform.parent.gameObject;
        GameObject shopRow = List(shopPopup, "Buy List", "Shop Row", typeof(ItemReference), typeof(BuySellConfirmation));
        Texts(shopRow, "Cost");
        shopRow.GetComponent<BuySellConfirmation>().isBuying = true;
        // One button per ItemSlot value, named e.g. "Shop Arms Button". Each gets
        // SetBuySelection("True") and its own MenuLoadShopItemsList, and all of them share the one
        // shop template.
        foreach (ItemSlot slot in Enum.GetValues(typeof(ItemSlot)))
        {
            Button b = Make.Button("Shop " + slot + " Button", shopBorder, typeof(IsSelected));
            Call(b, manager, "SetBuySelection", "True");
            MenuLoadShopItemsList list = b.gameObject.AddComponent<MenuLoadShopItemsList>();
            list.itemSlotSelected = slot;
            list.shopItemCopy = shopRow;
            list.buttonPressedColor = Gold;
        }
        Make.Text("Shop Title", shopPopup);
        GameObject sellRow = List(shopPopup, "Sell List", "Sell Row", typeof(ItemReference), typeof(BuySellConfirmation));
        Texts(sellRow, "Value", "Ammo");
        Make.Object("Type", sellRow, typeof(Image));
        // LoadItemList goes on the sell list's Content, which is the template's parent.
        LoadItemList sellList = sellRow.transform.parent.gameObject.AddComponent<LoadItemList>();
        sellList.itemCopy = sellRow;
        sellList.emptyItemText = Make.Text("Nothing To Sell", shopPopup).gameObject;
        Button sell = Make.Button("Sell", shopBorder);
        // Sell runs SetBuySelection("False") and then CreateItems on the sell list, in that order.
        Call(sell, manager, "SetBuySelection", "False");
        Call(sell, sellList, "CreateItems");

        Button bounties = Main(menu, "Bounties", typeof(SelectAsMainMenuButton), typeof(MenuLoadBounties));
        GameObject bountyBorder = Popup(manager, bounties);
        MenuLoadBounties bountyList = bounties.GetComponent<MenuLoadBounties>();
        bountyList.bountyCopy = List(bountyBorder, "Bounty List", "Bounty Row");
        Texts(bountyList.bountyCopy, "Amount Left", "Reward");
        // Every bounty row has a Complete image that starts disabled.
        Make.Object("Complete", bountyList.bountyCopy, typeof(Image)).GetComponent<Image>().enabled = false;
        bountyList.emptyText = Make.Text("No Bounties", bountyBorder).gameObject;

        Button beastiary = Main(menu, "Beastiary", typeof(SelectAsMainMenuButton), typeof(MenuLoadBeastiaryEnemies));
        GameObject beastBorder = Popup(manager, beastiary);
        MenuLoadBeastiaryEnemies enemies = beastiary.GetComponent<MenuLoadBeastiaryEnemies>();
        enemies.enemyCopy = List(beastBorder, "Enemy List", "Enemy Row", typeof(MenuLoadBeastiaryDataForEnemy));
        enemies.emptyText = Make.Text("No Enemies", beastBorder).gameObject;
        MenuLoadBeastiaryDataForEnemy enemy = enemies.enemyCopy.GetComponent<MenuLoadBeastiaryDataForEnemy>();
        // The description panel sits in the beastiary Border rather than in the row, so every
        // enemy row points at one panel, which holds three lists of its own.
        enemy.enemyDescriptionPanel = Make.Object("Enemy Description", beastBorder);
        Texts(enemy.enemyDescriptionPanel, "Enemy Name", "Stats/HP/Value", "Stats/Speed/Value", "Armor/Ballistic/Value", "Armor/Thermal/Value", "Armor/Chemical/Value", "Armor/Nuclear/Value");
        Make.Object("EnemySprite", enemy.enemyDescriptionPanel, typeof(Image), typeof(SpriteAnimation));
        enemy.weaponCopy = List(enemy.enemyDescriptionPanel, "Weapons", "Weapon");
        enemy.utilityCopy = List(enemy.enemyDescriptionPanel, "Utilities", "Utility");
        enemy.buffCopy = List(enemy.enemyDescriptionPanel, "Buffs", "Buff");
        enemy.enemyDescriptionPanel.SetActive(false);

        Button replays = Main(menu, "Replays", typeof(SelectAsMainMenuButton), typeof(LoadSceneList));
        GameObject replayBorder = Popup(manager, replays);
        LoadSceneList scenes = replays.GetComponent<LoadSceneList>();
        scenes.sceneCopy = List(replayBorder, "Scene List", "Scene Row", typeof(ReplayCutscene));
        // Boot.cutsceneManagerPrefab is read when the scene is built and copied onto the template.
        scenes.sceneCopy.GetComponent<ReplayCutscene>().cutsceneManagerPrefab = Boot.cutsceneManagerPrefab;
        scenes.emptyText = Make.Text("No Scenes", replayBorder).gameObject;

        Button save = Main(menu, "Save", typeof(SelectAsMainMenuButton), typeof(MenuGetSaveFiles));
        GameObject saveBorder = Popup(manager, save);
        MenuDoSave newSave = Make.Button("New Save File", saveBorder, typeof(MenuDoSave)).GetComponent<MenuDoSave>();
        MenuGetSaveFiles saves = save.GetComponent<MenuGetSaveFiles>();
        // The save list gets leaveSpotForNewSave set, next to the separate New Save File button.
        saves.leaveSpotForNewSave = true;
        saves.copyObj = List(saveBorder, "Save List", "Save Row", typeof(MenuDoSave));
        Texts(saves.copyObj, "Filename");
        // The New Save File button and the save template get the same main-menu object, and each
        // gets its own clip from Make.Clip("Save").
        foreach (MenuDoSave s in new[] { newSave, saves.copyObj.GetComponent<MenuDoSave>() })
        {
            s.mainMenuSaveObj = save.gameObject;
            s.soundOnSave = Make.Clip("Save");
        }

        Button load = Main(menu, "Load", typeof(SelectAsMainMenuButton), typeof(MenuLoadSaves));
        // The Border from Popup goes straight to List; the Filename text is added to the template
        // on the next line.
        load.GetComponent<MenuLoadSaves>().copyObj = List(Popup(manager, load), "Load List", "Load Row", typeof(MenuDoLoad));
        Texts(load.GetComponent<MenuLoadSaves>().copyObj, "Filename");

        Button options = Main(menu, "Options", typeof(SelectAsMainMenuButton));
        GameObject optionsBorder = Popup(manager, options);
        // Only the Music slider sets isMusic; Sounds keeps the default.
        Make.Object("Music", optionsBorder, typeof(Slider), typeof(MenuAdjustVolume)).GetComponent<MenuAdjustVolume>().isMusic = true;
        Make.Object("Sounds", optionsBorder, typeof(Slider), typeof(MenuAdjustVolume));

        // Controls gets AddThisToPrevButton instead of SelectAsMainMenuButton and no popup; its
        // click opens the ControlMapper.
        Button controls = Main(menu, "Controls", typeof(AddThisToPrevButton));
        Call(controls, mapper, "Open");

        // Leaving: the quit dialog, to the title or out of the game.
        Button exit = Main(menu, "Close and Exit");
        Call(exit, manager, "SetExitConfirmationWindow");
        // The window is a direct child of canvas and is stored on the manager before its buttons
        // exist.
        GameObject exitWindow = manager.exitConfirmationWindow = Make.Object("Exit Confirmation", canvas);
        Button quitCancel = Make.Button("Quit Cancel", exitWindow);
        Call(quitCancel, manager, "ClearExitConfirmationWindow");
        Button quitTitle = Make.Button("Quit to Title", exitWindow);
        Call(quitTitle, manager, "QuitToTitle");
        Button quitGame = Make.Button("Quit Game", exitWindow);
        Call(quitGame, manager, "QuitGame");
        Make.Column(quitCancel, quitTitle, quitGame);
        exitWindow.SetActive(false);

        // The buy/sell dialog.
        GameObject confirmation = manager.confirmationWindow = Make.Object("Confirmation", canvas, typeof(ItemReference));
        Texts(confirmation, "Text", "Price");
        Make.Text("Text", Make.Button("Accept", confirmation, typeof(MenuDoBuySell)).gameObject);
        Call(Make.Button("Cancel", confirmation), manager, "ClearConfirmationWindow");
        confirmation.SetActive(false);

        // The main buttons go to Make.Column from top to bottom; with this order, one Down from
        // Heal reaches Equip and two reach Formation.
        Make.Column(heal, equipButton, formation, shop, bounties, beastiary, replays, save, load, options, controls, exit);
        // This hides the seven popups registered by Popup: shop, bounties, beastiary, replays,
        // save, load and options.
        foreach (GameObject popup in manager.mainMenuPopups) popup.SetActive(false);
        return root;
    }
}
