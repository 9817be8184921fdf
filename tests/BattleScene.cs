/*
 * Builds the "battle" scene when the engine asks for the scene registered under that name. The
 * root object Battle holds the camera, the BattleManager, the tutorial and targeting helpers, the
 * background, and a Canvas of panels, buttons, bars and pop-ups. Panels the scripts show later are
 * created and then switched off. Build stores many of these objects in the manager's and the
 * panels' fields and wires button clicks to their methods, so those fields and listeners are in
 * place before any battle script reads them. Groups of buttons are passed to Make.Column in the
 * order they should be stepped through.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Fixture: the "battle" scene, loaded additively over a map: the objects, Inspector values and
// button wiring that BattleManager and the battle's scripts look up.
public static class BattleScene
{
    /// <summary>
    /// Build is handed over uncalled under the name "battle"; nothing is created until the engine
    /// builds that scene.
    /// </summary>
    public static void Register() { Engine.RegisterScene("battle", Build); }

    /// <summary>
    /// The object is created active and then switched off, so it and everything later made under it
    /// start inactive in the hierarchy.
    /// </summary>
    static GameObject Hidden(string name, GameObject parent, params Type[] components)
    {
        GameObject go = Make.Object(name, parent, components);
        go.SetActive(false);
        return go;
    }

    // A slider the code fills, with its fill image.
    static GameObject Bar(string name, GameObject parent, Type script)
    {
        // The fill image sits two levels down, bar then Fill Area then Fill, and the given script
        // is added after the Slider.
        GameObject bar = Make.Object(name, parent, typeof(Slider), script);
        Make.Object("Fill", Make.Object("Fill Area", bar), typeof(Image));
        return bar;
    }

    static void Tutorial(string name, GameObject parent, Type finish)
    {
        // All four tutorials get the same two timings on TutorialText; only the finish script
        // passed in differs between them.
        GameObject go = Make.Object(name, parent, typeof(Image), typeof(TutorialText), finish);
        go.GetComponent<TutorialText>().timeBeforePopup = 999;
        go.GetComponent<TutorialText>().timeBeforeDestroy = 3;
        Make.Text("Text", go);
    }

    static void Build()
    {
        GameObject battle = Make.Object("Battle");
        // sceneGameObjectName must equal the root's name, "Battle", so renaming one means renaming
        // the other.
        Make.Object("Battle Scene Creation", battle, typeof(SceneCreation)).GetComponent<SceneCreation>().sceneGameObjectName = "Battle";
        GameObject camera = Make.Object("Main Camera", battle, typeof(Camera));
        camera.tag = "MainCamera";
        // The camera sits on the root's origin, 10 units back along z.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        BattleManager manager = Make.Object("BattleManager", battle, typeof(BattleManager)).GetComponent<BattleManager>();
        manager.playerInBattlePrefab = Boot.Fighter("PlayerInBattle", typeof(PlayerInBattle));
        Make.Object("BattleTutorialManager", battle, typeof(BattleTutorial));
        Make.Object("Current Player Look Here", battle, typeof(CurrentPlayerLookHere));
        Make.Object("Targeting Line", battle, typeof(LineRenderer), typeof(TargetingLine));
        BattleBackground background = Make.Object("Battle Background", battle, typeof(BattleBackground)).GetComponent<BattleBackground>();
        // Each ground gets a hidden object with four corner sprites, added to
        // background.backgrounds in this order, so index 0 is Grass, 1 is Dirt and 2 is Concrete.
        foreach (string ground in new[] { "Grass", "Dirt", "Concrete" })
        {
            GameObject go = Hidden(ground, background.gameObject);
            foreach (string corner in new[] { "topleft", "topright", "bottomleft", "bottomright" }) Make.Object(corner, go, typeof(SpriteRenderer));
            background.backgrounds.Add(go);
        }

        GameObject canvas = Make.Object("Canvas", battle, typeof(Canvas));
        // The panels the manager shows and hides are stored straight in its fields, so nothing has
        // to find them by name.
        manager.bountyPanel = Hidden("Bounty Panel", canvas);
        Make.Text("Text", manager.bountyPanel);
        manager.playerDeathPanel = Hidden("Player Death Panel", canvas);
        manager.playerTurnActiveGraphic = Hidden("Player Turn Active", canvas);
        manager.tutorialInitial = Hidden("Tutorial Initial", canvas);
        manager.tutorialEnemySelect = Hidden("Tutorial Enemy Select", canvas);
        manager.tutorialAllySelect = Hidden("Tutorial Ally Select", canvas);
        manager.reEquipPanel = Hidden("Re-Equip Panel", canvas);
        manager.slot1Highlight = Hidden("Slot 1 Highlight", canvas);
        manager.slot2Highlight = Hidden("Slot 2 Highlight", canvas);
        manager.slot3Highlight = Hidden("Slot 3 Highlight", canvas);
        Make.Text("Text", Make.Object("Battle Tutorial", canvas));
        GameObject tutorials = Make.Object("Tutorials", canvas);
        Tutorial("Ammo Low Tutorial", tutorials, typeof(FinishAmmoLowTutorialText));
        Tutorial("Ammo Out Tutorial", tutorials, typeof(FinishAmmoOutTutorialText));
        Tutorial("Healing Tutorial", tutorials, typeof(FinishHealingTutorialText));
        Tutorial("Death Tutorial", tutorials, typeof(FinishDeathTutorialText));
        // Tutorial returns nothing, so this object is found by name afterwards; the name must stay
        // the same as the one passed two lines up.
        manager.ammoOutTutorial = tutorials.transform.FindChild("Ammo Out Tutorial").gameObject;
        Make.Text("Text", Make.Object("Out Of Ammo", canvas, typeof(Image), typeof(ShowOutOfAmmo)));
        for (int i = 1; i <= 5; i++)
        {
            GameObject turn = Make.Object("Turn " + i, canvas, typeof(Image), typeof(ShowUpcomingTurnOrder));
            // The five turn-order slots get turn 1 to 5, in the same order as their names.
            turn.GetComponent<ShowUpcomingTurnOrder>().turn = i;
            Make.Text("Name", turn);
        }

        // The choice that opens on a target: items 1 to 3 (on allies or enemies), the portal.
        manager.selectSlotPanel = Hidden("Select Slot Panel", canvas);
        for (int slot = 1; slot <= 3; slot++)
        {
            Button choice = Make.Button("Slot Select " + slot, manager.selectSlotPanel, typeof(BuffAlly), typeof(AttackEnemy));
            // A chained assignment gives BuffAlly and AttackEnemy the same slot, and the next line
            // gives them the same prefab, so both actions on one button always agree.
            choice.GetComponent<BuffAlly>().slot = choice.GetComponent<AttackEnemy>().slot = slot;
            choice.GetComponent<BuffAlly>().battleActionPrefab = choice.GetComponent<AttackEnemy>().battleActionPrefab = Boot.battleActionPrefab;
            Make.Object("Dimmer", choice.gameObject, typeof(Image));
            Make.Text("Item Name", choice.gameObject);
            Make.Object("Item Icon", choice.gameObject, typeof(Image));
            Make.Text("Item Ammo", choice.gameObject);
        }
        Make.Button("Slot Select None", manager.selectSlotPanel);
        Button portal = Make.Button("Slot Select Portal", manager.selectSlotPanel, typeof(PulseColor), typeof(PulseSize), typeof(UpdatePortalButton));
        // The chain runs right to left: false goes into both pulse scripts' enabled and then into
        // interactable, so the portal button starts inert.
        portal.interactable = portal.GetComponent<PulseColor>().enabled = portal.GetComponent<PulseSize>().enabled = false;
        Make.Text("Text", portal.gameObject);

        LoadPortalAbilities abilities = Hidden("Portal Window", canvas, typeof(LoadPortalAbilities)).GetComponent<LoadPortalAbilities>();
        // The ability button is built active with its Name text and then switched off, so its
        // children exist but none is active in the hierarchy.
        abilities.abilityButton = Make.Button("Portal Ability", abilities.gameObject, typeof(ItemReference), typeof(DoPortalAbility)).gameObject;
        abilities.abilityButton.GetComponent<DoPortalAbility>().battleActionPrefab = Boot.battleActionPrefab;
        Make.Text("Name", abilities.abilityButton);
        abilities.abilityButton.SetActive(false);
        abilities.closeButton = Make.Button("Close Portal Window", abilities.gameObject).gameObject;
        abilities.closeButton.GetComponent<Button>().onClick.AddListener(abilities.CloseMenu);
        Make.Column(abilities.abilityButton.GetComponent<Button>(), abilities.closeButton.GetComponent<Button>());
        // Clicking the portal button calls abilities.Load, while the window itself is still hidden
        // at this point.
        portal.onClick.AddListener(abilities.Load);

        // The equip choice that opens on a player's own slot.
        manager.selectItemPanel = Hidden("Select Item Panel", canvas, typeof(LoadEquippableItemsInBattle));
        LoadEquippableItemsInBattle equip = manager.selectItemPanel.GetComponent<LoadEquippableItemsInBattle>();
        // The item button follows the same pattern as the ability button: built with its texts,
        // then switched off.
        equip.itemButton = Make.Button("Item", manager.selectItemPanel, typeof(ItemReference), typeof(DoEquipInBattle)).gameObject;
        Make.Text("Name", equip.itemButton);
        Make.Text("Ammo", equip.itemButton);
        equip.itemButton.SetActive(false);
        equip.noItemsToEquipLabel = Hidden("No Items To Equip", manager.selectItemPanel);
        Button closeItems = Make.Button("Close Item Panel", manager.selectItemPanel);
        closeItems.onClick.AddListener(equip.CloseMenu);
        Make.Column(equip.itemButton.GetComponent<Button>(), closeItems);

        for (int i = 1; i <= 4; i++)
        {
            // Where fighters stand: the midpoints of these anchors, players low, enemies high.
            RectTransform anchor = (RectTransform)Make.Object("Player " + i, canvas).transform;
            // x is 0.1 + 0.2 × i, so i = 1 gives 0.3 and i = 4 gives 0.9; players sit at height
            // 0.3 and enemies at 0.7, with min equal to max for a point anchor.
            anchor.anchorMin = anchor.anchorMax = new Vector2(0.1f + 0.2f * i, 0.3f);
            anchor = (RectTransform)Make.Object("Enemy " + i, canvas).transform;
            anchor.anchorMin = anchor.anchorMax = new Vector2(0.1f + 0.2f * i, 0.7f);

            LoadOffensiveDefensiveSlotsForMenu enemy = Make.Button("Enemy Button " + i, canvas, typeof(LoadOffensiveDefensiveSlotsForMenu)).GetComponent<LoadOffensiveDefensiveSlotsForMenu>();
            enemy.position = i;
            // Only the enemy buttons set isOffensive; the player buttons below leave it at its
            // default.
            enemy.isOffensive = true;
            enemy.selectSlotPanel = manager.selectSlotPanel;
            Button player = Make.Button("Player Button " + i, canvas, typeof(LoadOffensiveDefensiveSlotsForMenu), typeof(DoFormationChange));
            // The slot loader and the formation change on one player button share the same
            // position i.
            player.GetComponent<LoadOffensiveDefensiveSlotsForMenu>().position = player.GetComponent<DoFormationChange>().position = i;
            player.GetComponent<LoadOffensiveDefensiveSlotsForMenu>().selectSlotPanel = manager.selectSlotPanel;
            // The health bar, speed bar and highlight for each position are given that same i.
            Bar("Enemy Health " + i, canvas, typeof(UpdateHealthBar)).GetComponent<UpdateHealthBar>().position = i;
            Bar("Enemy Speed " + i, canvas, typeof(UpdateSpeedBar)).GetComponent<UpdateSpeedBar>().position = i;
            Make.Object("Highlight " + i, canvas, typeof(Image), typeof(HighlightSelectedCharacterInBattle)).GetComponent<HighlightSelectedCharacterInBattle>().position = i;

            // The player's card: portrait, name, bars, and the slots that open the equip choice.
            GameObject panel = Make.Object("Player Panel " + i, canvas, typeof(Image), typeof(UpdatePlayerBattleInfoNew));
            panel.GetComponent<UpdatePlayerBattleInfoNew>().position = i;
            Make.Object("Portrait", panel, typeof(Image));
            Make.Text("Name", panel);
            Make.Text("Text", Make.Object("HP", panel, typeof(Image)));
            Make.Text("Text", Make.Object("Speed", panel, typeof(Image)));
            for (int slot = 1; slot <= 3; slot++)
            {
                // index copies slot because a for loop shares one variable across its passes; a
                // lambda capturing slot would read 4, its value after the loop, on every click.
                int index = slot;
                Button playerSlot = Make.Button("Player Slot " + slot, panel);
                Make.Text("Item Name", playerSlot.gameObject);
                Make.Text("Ammo", playerSlot.gameObject);
                // The manager's slot is set before the equip list loads.
                playerSlot.onClick.AddListener(() => { manager.SetSlotSelected(index); equip.Load(); });
            }
        }

        // The skip button sits inside its own Skip Turn object rather than straight on the canvas.
        Button skip = Make.Button("Skip Turn Button", Make.Object("Skip Turn", canvas));
        skip.onClick.AddListener(manager.FinishTurn);
        Button formation = Make.Button("Switch Formation Button", canvas);
        formation.onClick.AddListener(manager.SetSwitchPosition);
        Button loadout = Make.Button("Change Loadout Button", canvas);
        loadout.onClick.AddListener(manager.SelectSlotForLoadout);
        Button retreat = Make.Button("Retreat", canvas);
        retreat.onClick.AddListener(manager.PlayerRun);
        // Only the text component is disabled; its object stays active.
        Make.Text("NoRetreat", canvas, "No retreat!").enabled = false;
        // The four main action buttons are grouped in this order: skip, formation, loadout,
        // retreat.
        Make.Column(skip, formation, loadout, retreat);
    }
}
