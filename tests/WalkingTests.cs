/*
 * Walks the player over small fixture maps: moving and the camera, ways between areas, treasure,
 * ordered switches, talking and help text, objectives, and map changes tied to story progress.
 * Each map is registered with MapScene along with a callback that adds the objects the test needs.
 * Enter then loads it the way a door from another area would. Keys and the mouse are driven
 * through Engine's held-input sets, and each Hold ends with one extra frame so the release is
 * seen. Any state that must carry between areas lives in Globals, and the tests reload maps to
 * prove that state is read back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Walking the map: moving, ways between areas, talking, treasure, switches and the story's map
// changes, each on a fixture map (MapScene) with the scene's own objects added.
public class WalkingTests : IDisposable
{
    static Globals Globals() { return GameObject.Find("Globals").GetComponent<Globals>(); }

    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

    /// <summary>
    /// The params list lets callers attach any components; the object always sits at z 0 in the map
    /// plane.
    /// </summary>
    static GameObject Put(string name, GameObject parent, float x, float y, params Type[] components)
    {
        GameObject go = Make.Object(name, parent, components);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// A trigger collider sends overlap events instead of blocking movement, which is how a walk-in
    /// door fires.
    /// </summary>
    static BoxCollider2D Trigger(GameObject go)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        return box;
    }

    /// <summary>
    /// Each sprite gets its own texture whose name is the given name, and the tests read that name
    /// to tell which sprite is showing.
    /// </summary>
    static Sprite Art(string name)
    {
        Texture2D texture = new Texture2D(100, 100);
        texture.name = name;
        return Sprite.Create(texture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
    }

    // What Interactable shows over the object, and InteractableButton dispatches Accept from.
    static void Interactable(GameObject go)
    {
        go.AddComponent<Interactable>();
        Make.Button("InteractableButton", go, typeof(InteractableButton));
    }

    static void Hold(KeyCode key, int frames)
    {
        // The key counts as held for the given frames, and the trailing frame lets the game see it
        // released before the test asserts.
        Engine.keysHeld.Add(key);
        Engine.Frames(frames);
        Engine.keysHeld.Remove(key);
        Engine.Frame();
    }

    // Registers the map and goes to it, as a way from another area would.
    static void Enter(string scene, Action<GameObject> extra)
    {
        MapScene.Register(scene, extra);
        Application.LoadLevel(scene);
        // Three frames give the loaded scene time to start, place the player and autosave.
        Engine.Frames(3);
    }

    /// <summary>
    /// xUnit calls Dispose after each test on its own instance, so every test starts without an
    /// autosave left by another.
    /// </summary>
    public void Dispose() { File.Delete("saves/Autosave.txt"); }

    [Fact]
    public void KeysWalkThePlayerAndTheCameraFollowsWithinTheBackground()
    {
        Boot.Start();
        // Asking to move to the stored position makes the map place the player at (3, 2) rather
        // than at a spawn point.
        Globals().playerCurrentPosition = new Vector3(3, 2, 0);
        Globals().movePlayerToCurrentPosition = true;
        Enter("Walk Map", map =>
        {
            GameObject player = map.transform.Find("Player").gameObject;
            player.AddComponent<SpriteAnimation>();
            player.AddComponent<PlayerGraphic>();
        });
        SpriteRenderer sprite = GameObject.Find("Player").GetComponent<SpriteRenderer>();
        Assert.Equal(new Vector3(3, 2, 0), At("Player"));
        Assert.True(File.Exists("saves/Autosave.txt"));
        Assert.Equal("graphics/player/Asher/Asher Mech idle animation", sprite.sprite.name);

        Hold(KeyCode.UpArrow, 50);
        Assert.Equal(3f, At("Player").x, 3);
        Assert.Equal(3f, At("Player").y, 3);
        // The camera sits at z -10 in front of the map and centres on the player.
        Assert.Equal(new Vector3(3, 3, -10), At("Main Camera"));
        Assert.Equal("graphics/player/Asher/Asher Mech walking animation", sprite.sprite.name);
        Assert.Contains("Footstep", Engine.soundsPlayed);

        // The 40 by 30 background ends at x 20: the camera stops half a screen (8.89) short of it.
        Hold(KeyCode.RightArrow, 700);
        // The player stops at x 17 but the camera stops at 20 - 8.89 = 11.11, so from there on the
        // view stays fixed while the player moves within it.
        Assert.Equal(17f, At("Player").x, 3);
        Assert.Equal(20f - 5f * 1280 / 720, At("Main Camera").x, 3);
        Engine.Frames(10);
        // Ten frames with no input are enough to return to the idle animation.
        Assert.Equal("graphics/player/Asher/Asher Mech idle animation", sprite.sprite.name);

        // The held mouse button steers toward the pointer: here 2 units left of the camera.
        Engine.mousePosition = new Vector3(640 - 2 * 72, 360, 0);
        Engine.mouseHeld[0] = true;
        Engine.Frames(25);
        Engine.mouseHeld[0] = false;
        Engine.Frame();
        // In 25 frames toward the pointer the player moves half a unit left and turns to 90
        // degrees.
        Assert.Equal(16.5f, At("Player").x, 3);
        Assert.Equal(90f, GameObject.Find("Player").transform.eulerAngles.z, 3);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void WalkingIntoATransitionLoadsItsSceneAtItsSpawn()
    {
        Boot.Start();
        Enter("Area A", map =>
        {
            SceneTransition door = Put("Door to B", map, 1, 0, typeof(SceneTransition)).GetComponent<SceneTransition>();
            Trigger(door.gameObject);
            door.newSceneName = "Area B";
            door.playerSpawnIdInNewScene = 2;
        });
        MapScene.Register("Area B", map =>
        {
            // Two spawns let the test check that the door's id 2 chooses the spawn, not the first
            // one found.
            Put("Spawn 1", map, 6, -6, typeof(PlayerSpawn)).GetComponent<PlayerSpawn>().id = 1;
            Put("Spawn 2", map, -5, 4, typeof(PlayerSpawn)).GetComponent<PlayerSpawn>().id = 2;
        });

        Engine.keysHeld.Add(KeyCode.RightArrow);
        // The loop gives up after 100 frames, so a door that never fires fails the assertions
        // instead of hanging.
        for (int i = 0; i < 100 && Application.loadedLevelName == "Area A"; i++) Engine.Frame();
        Engine.keysHeld.Remove(KeyCode.RightArrow);
        Engine.Frames(3);

        Assert.Equal("Area B", Application.loadedLevelName);
        Assert.Contains("SceneTransition", Engine.soundsPlayed);
        Assert.Equal(new Vector3(-5, 4, 0), At("Player"));
        // The player arrives at the spawn turned to 270 degrees.
        Assert.Equal(270f, GameObject.Find("Player").transform.eulerAngles.z, 3);
        // The spawn markers are gone once the player has been placed.
        Assert.Null(GameObject.Find("Spawn 1"));
        Assert.Equal("Area B", Globals().currentSceneName);
        Assert.Equal("Area B", Globals().currentMap);
        // The new area and position are stored in Globals, so a later save or autosave resumes
        // here.
        Assert.Equal(new Vector3(-5, 4, 0), Globals().playerCurrentPosition);
        Assert.Empty(Engine.errors);
    }

    static void TreasureMap(GameObject map)
    {
        GameObject chest = Put("Treasure", map, 0, 0.6f, typeof(SpriteRenderer), typeof(SpriteAnimation), typeof(ParticleSystem), typeof(Treasure));
        // A small collider on the chest, placed 0.6 above the player, lets Accept reach it without
        // walking.
        chest.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        Interactable(chest);
        Treasure treasure = chest.GetComponent<Treasure>();
        // This id is what Globals keeps once the chest is opened, so the chest stays open on later
        // visits.
        treasure.treasureId = 7;
        treasure.itemName = "Medkit";
        GameObject window = Make.Prefab("Treasure Window", typeof(TreasureWindow));
        Make.Text("Text", window);
        window.GetComponent<TreasureWindow>().treasureSound = Make.Clip("Treasure");
        treasure.treasureWindowPrefab = window;
    }

    [Fact]
    public void AcceptBesideATreasureGivesItsItemOnceAndItStaysOpen()
    {
        Boot.Start();
        Enter("Treasure Map", TreasureMap);
        int items = Globals().sharedPlayerInfo._items.Count;

        // One Accept opens the chest, gives the item, plays the sound and shows the window, all
        // before the next assertions.
        Program.Press(KeyCode.Return);
        Assert.Equal(items + 1, Globals().sharedPlayerInfo._items.Count);
        Assert.Equal("Medkit", Globals().sharedPlayerInfo._items[items]._name);
        Assert.Equal("You got Medkit", GameObject.Find("Treasure Window(Clone)").transform.Find("Text").GetComponent<Text>().text);
        Assert.Contains("Treasure", Engine.soundsPlayed);
        Assert.Contains(7, Globals().treasureIdsOpened);

        // Reloading builds a new chest from the fixture, so it can only be open because id 7 is in
        // Globals.
        Application.LoadLevel("Treasure Map");
        Engine.Frames(3);
        Assert.True(GameObject.Find("Treasure").GetComponent<Treasure>().isOpen);
        // An open chest offers no interact button, so the second Accept below finds nothing to use
        // and the item count stays the same.
        Assert.Null(GameObject.Find("InteractableButton"));
        Program.Press(KeyCode.Return);
        Assert.Equal(items + 1, Globals().sharedPlayerInfo._items.Count);
        Assert.Empty(Engine.errors);
    }

    // Two switches 5 apart, each shown and pressed only from beside it, and the door they open.
    static void SwitchMap(GameObject map)
    {
        // The collider blocks the way while the door is shut; opening it disables the collider.
        PuzzleDoor door = Put("Door", map, 0, 4, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(PuzzleDoor)).GetComponent<PuzzleDoor>();
        door.doorId = 5;
        door.doorOpen = Art("Door Open");
        door.doorClosed = Art("Door Closed");
        foreach (int id in new[] { 1, 2 })
        {
            PuzzleSwitch lever = Put("Switch " + id, map, id == 1 ? -2.5f : 2.5f, 0, typeof(SpriteRenderer), typeof(SpriteAnimation), typeof(PuzzleSwitch)).GetComponent<PuzzleSwitch>();
            Interactable(lever.gameObject);
            lever.switchId = id;
            lever.switchOn = Art("Switch On");
            lever.switchOff = Art("Switch Off");
            // The order of this list is the order the switches must be pressed; here switch 1 then
            // switch 2.
            door.switchSequenceToOpen.Add(lever);
        }
    }

    /// <summary>
    /// Walks toward a switch, presses Accept there, and reports whether the door has opened.
    /// </summary>
    static bool Pull(KeyCode towards, int frames)
    {
        Hold(towards, frames);
        Program.Press(KeyCode.Return);
        return GameObject.Find("Door").GetComponent<PuzzleDoor>().isOpen;
    }

    [Fact]
    public void SwitchesInTheirOrderOpenTheDoorAndOutOfOrderReset()
    {
        Boot.Start();
        Enter("Switch Map", SwitchMap);
        // Fifty frames right reach switch 2 first; it turns on but marks door 5 as pressed out of
        // order.
        Assert.False(Pull(KeyCode.RightArrow, 50));
        Assert.Contains(2, Globals().switchIdsOn);
        Assert.Contains(5, Globals().doorIdsWrongSwitchOrder);
        // Pressing switch 1 while the door is marked wrong-order only resets: every switch goes
        // off and the mark is cleared.
        Assert.False(Pull(KeyCode.LeftArrow, 100));
        Assert.Empty(Globals().switchIdsOn);
        Assert.Empty(Globals().doorIdsWrongSwitchOrder);
        Assert.Equal("Switch Off", GameObject.Find("Switch 2").GetComponent<SpriteRenderer>().sprite.name);

        // A second Accept beside switch 1 now turns it on as the first step of the right order.
        Program.Press(KeyCode.Return);
        // With switch 1 already on, pressing switch 2 completes the order and the door opens.
        Assert.True(Pull(KeyCode.RightArrow, 100));
        Assert.Equal(new[] { 1, 2 }, Globals().switchIdsOn);
        GameObject door = GameObject.Find("Door");
        Assert.Equal("Door Open", door.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Contains(5, Globals().doorIdsOpened);

        // After the reload the door and switches come back from the ids in Globals, not from the
        // fixture's closed state.
        Application.LoadLevel("Switch Map");
        Engine.Frames(3);
        Assert.True(GameObject.Find("Door").GetComponent<PuzzleDoor>().isOpen);
        Assert.True(GameObject.Find("Switch 1").GetComponent<PuzzleSwitch>().isOn);
        Assert.Empty(Engine.errors);
    }

    static string[] Shown()
    {
        // Only enabled Text components count as shown, so a hidden label does not pass a Contains
        // check.
        return Array.ConvertAll(Array.FindAll(UnityEngine.Object.FindObjectsOfType<Text>(), t => t.enabled), t => t.text);
    }

    static GameObject Npc(string name, GameObject map, float x, float y, int line)
    {
        GameObject npc = Put(name, map, x, y, typeof(ShowNpcText));
        // The tag is set here, and the NPC lookup is expected to find talkers by it.
        npc.tag = "NpcText";
        ShowNpcText text = npc.GetComponent<ShowNpcText>();
        text.npcTextNumber = line;
        text.npcTextPrefab = Make.Prefab("Npc Text");
        Make.Text("Text", text.npcTextPrefab);
        return npc;
    }

    [Fact]
    public void NearestNpcTalksAndTheMapShowsPartyBountiesAndTutorial()
    {
        Boot.Start();
        // Dropping the fourth member leaves three, so the map GUI has no slot for a fourth player.
        Globals().playerCharacters.RemoveAt(3);
        // With the start cutscene already played, the sign shows its help as soon as the map
        // opens.
        Globals().cutscenesPlayed.Add("signs put up");
        Enter("Camp", map =>
        {
            // A sign's help, shown near it from one cutscene until another; a sign with no words.
            ShowHelp sign = Put("Sign", map, 1, 0, typeof(ShowHelp)).GetComponent<ShowHelp>();
            // The tilde is shown as a line break, as the "Read\nme" assertion below shows.
            sign.textToSay = "Read~me";
            sign.cutsceneNameStartDisplay = "signs put up";
            sign.cutsceneNameEndDisplay = "signs taken down";
            sign.mapTextPrefab = Make.Prefab("Help Text");
            Make.Text("Text", sign.mapTextPrefab);
            Put("Blank Sign", map, 2, 0, typeof(ShowHelp)).GetComponent<ShowHelp>().textToSay = " ";
            // Only the NPC 0.8 away is near enough to talk; the one at x 5 stays silent.
            Npc("Near", map, 0, 0.8f, 1);
            Npc("Far", map, 5, 0, 2);
            GameObject gui = map.transform.Find("MapGUI").gameObject;
            GameObject tutorial = Make.Object("Move Tutorial", gui, typeof(Image), typeof(TutorialText), typeof(FinishMoveTutorialText));
            Make.Text("Text", tutorial, "Use the arrows to move");
            tutorial.GetComponent<TutorialText>().timeBeforePopup = 0.5f;
            tutorial.GetComponent<TutorialText>().timeBeforeDestroy = 1;
            BountyAddedPopup bounty = Make.Object("Bounty Board", map, typeof(BountyAddedPopup)).GetComponent<BountyAddedPopup>();
            bounty.bountiesAdded.AddRange(new[] { 1, 2 });
            bounty.bountyPopupPrefab = Make.Prefab("Bounty Popup");
            Make.Text("Title", bounty.bountyPopupPrefab);
            Make.Text("Bounty", bounty.bountyPopupPrefab);
            Make.Object("Particles", bounty.bountyPopupPrefab, typeof(ParticleSystem));
        });
        Assert.Contains("Npc text 1", Shown());
        Assert.DoesNotContain("Npc text 2", Shown());
        Assert.Contains("Read\nme", Shown());
        // The popup lists both bounties, one per line, in the order they were added.
        Assert.Contains("Kill 10 Snakes\nKill 5 Outlaw Ambushers", Shown());
        Assert.Contains("Bounties Added", Shown());
        Assert.Contains("BountySuccess", Engine.soundsPlayed);
        // The bounty tracker shows each target's kills out of the number needed, starting at zero.
        Assert.Contains("Snake - 0/10\nOutlaw Ambusher - 0/5", Shown());
        Assert.DoesNotContain("Use the arrows to move", Shown());
        Assert.True(GameObject.Find("Player 3").activeSelf);
        Assert.Null(GameObject.Find("Player 4"));
        Assert.Equal("9", GameObject.Find("Player 1").transform.Find("Ammo 1/Ammo").GetComponent<Text>().text);

        Engine.Frames(25);
        // Twenty-five frames pass the 0.5 second wait before the tutorial pops up.
        Assert.Contains("Use the arrows to move", Shown());
        Hold(KeyCode.DownArrow, 50);
        // Walking 50 frames down takes the player out of range, and the NPC's line is hidden.
        Assert.DoesNotContain("Npc text 1", Shown());
        Engine.Frames(50);
        // After another 50 frames the one-second lifetime has run out and the tutorial is
        // destroyed.
        Assert.Null(GameObject.Find("Move Tutorial"));
        Globals().cutscenesPlayed.Add("signs taken down");
        // Once the end cutscene has played, one frame is enough for the help text to be removed.
        Engine.Frame();
        Assert.Null(GameObject.Find("MapGUI").transform.Find("Help Text(Clone)"));
        // Back on the map, the bounties already held add nothing.
        Application.LoadLevel("Camp");
        Engine.Frames(3);
        Assert.DoesNotContain("Bounties Added", Shown());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ObjectiveFollowsTheLatestCutsceneOfTheCurrentMission()
    {
        Boot.Start();
        // No extra objects are needed; the map's own panel and particles show the objective.
        Enter("Objective Map", null);
        Globals globals = Globals();
        Text objective = GameObject.Find("Objective Panel").transform.Find("Objective").GetComponent<Text>();
        ParticleSystem particles = GameObject.Find("Objective Particles").GetComponent<ParticleSystem>();
        Assert.Equal("Go to the barracks and sleep", objective.text);
        // The particles stay off until the objective changes.
        Assert.False(particles.enableEmission);

        // The objective is worked out again each frame, so one frame after a change in Globals the
        // text should show it.
        Func<string> after = () => { Engine.Frame(); return objective.text; };
        // A new cutscene at the front of the list changes the objective, starts the particles and
        // plays a success sound once.
        globals.cutscenesPlayed.Insert(0, "wake up");
        Assert.Equal("Go back to the communication center to talk to Quade", after());
        Assert.True(particles.enableEmission);
        Assert.Equal(new[] { "ObjectiveSuccess" }, Engine.soundsPlayed);
        globals.cutscenesPlayed.Clear();
        Assert.Equal("Enter the energy tower", after());
        globals.cutscenesPlayed.AddRange(new[] { "training complete", "opening" });
        // The objective depends on both the mission number and the cutscenes played; the same
        // cutscenes give new text for each later mission.
        Assert.Equal("Go north through the forest and capture Kenton", after());
        globals.currentMission = 3;
        Assert.Equal("Sneak into the camp and find out what's going on", after());
        globals.cutscenesPlayed.AddRange(new[] { "Pillar Attacks", "Capturing Pillar" });
        Assert.Equal("Break through the camp and find the Artifact", after());
        globals.currentMission = 4;
        globals.cutscenesPlayed.Add("Goliath Defeated");
        Assert.Equal("Go visit Justin's grave", after());
        globals.currentMission = 5;
        Assert.Equal("Go to Hightown", after());
        globals.currentMission = 999;
        // A mission number with no entry falls back to a default objective instead of failing.
        Assert.Equal("Go to the communication center to talk to Quade", after());
        globals.currentMission = 2;
        Assert.Equal("Go north through the forest and capture Kenton", after());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void MapChangesOnceItsCutsceneOrMissionCountIsReached()
    {
        Boot.Start();
        Globals globals = Globals();
        // Removing the two members that the Add components bring lets the test see when each one
        // joins.
        globals.playerCharacters.RemoveAll(pc => pc._name == "Adara" || pc._name == "Kailyn");
        Action<GameObject> village = map =>
        {
            GameObject bridge = Make.Object("Bridge", map);
            bridge.SetActive(false);
            ChangeMapAfterCutscene cutscene = Make.Object("After Energy", map, typeof(ChangeMapAfterCutscene)).GetComponent<ChangeMapAfterCutscene>();
            cutscene.cutsceneId = "energy collection";
            cutscene.objectsToEnable.Add(bridge);
            cutscene.objectsToRemove.Add(Make.Object("Rubble", map));
            cutscene.npcToChangeTextFor.Add(Npc("Elder", map, 0, 0.5f, 1));
            cutscene.textIdForNpc.Add(2);
            ChangeMapAfterMission mission = Make.Object("After Mission 1", map, typeof(ChangeMapAfterMission)).GetComponent<ChangeMapAfterMission>();
            mission.lastCompletedMission = 1;
            mission.objectsToDisable.Add(Make.Object("Barricade", map));
            ChangeMapAfterNumberOfMissions count = Make.Object("After 2 Missions", map, typeof(ChangeMapAfterNumberOfMissions)).GetComponent<ChangeMapAfterNumberOfMissions>();
            count.numberOfMissions = 2;
            // Count-based changes take effect only once the player has finished this number of
            // missions.
            count.objectsToDisable.Add(Make.Object("Guard", map));
            Make.Object("Adara Joins", map, typeof(AddAdara));
            Make.Object("Kailyn Joins", map, typeof(AddKailyn));
        };
        Enter("Village", village);
        // Find returns null for the inactive bridge; it is enabled only after the cutscene has
        // played.
        Assert.Null(GameObject.Find("Bridge"));
        Assert.NotNull(GameObject.Find("Rubble"));
        Assert.Contains("Npc text 1", Shown());
        Assert.NotNull(GameObject.Find("Barricade"));
        PlayerCharacter adara = globals.playerCharacters.Find(pc => pc._name == "Adara");
        // Adara joins as soon as the map opens, with her second weapon and its ammo set.
        Assert.Equal("Grenade", adara._weapon2._name);
        Assert.Equal(2, adara._weapon2._ammoRemaining);
        // Kailyn does not join yet; she joins only after the cutscene and missions added below.
        Assert.DoesNotContain(globals.playerCharacters, pc => pc._name == "Kailyn");

        globals.cutscenesPlayed.Add("energy collection");
        globals.completedMissions.AddRange(new[] { 1, 2, 3 });
        // The cutscene change and Kailyn joining happen while the map is open, within two frames.
        Engine.Frames(2);
        Assert.NotNull(GameObject.Find("Bridge"));
        Assert.Null(GameObject.Find("Rubble"));
        Assert.Contains("Npc text 2", Shown());
        Assert.Equal("Rifle", globals.playerCharacters.Find(pc => pc._name == "Kailyn")._weapon1._name);
        // The Guard stays while the map is open; changes tied to missions apply only when the map
        // next loads.
        Assert.NotNull(GameObject.Find("Guard"));
        // The cutscene changer removes its own object once it has applied its change.
        Assert.Null(GameObject.Find("After Energy"));

        globals.lastCompletedMission = 1;
        // Removing one entry leaves two completed missions, equal to the count this map waits for.
        globals.completedMissions.RemoveAt(2);
        Application.LoadLevel("Village");
        Engine.Frames(2);
        Assert.NotNull(GameObject.Find("Bridge"));
        Assert.Null(GameObject.Find("Barricade"));
        Assert.Null(GameObject.Find("Guard"));
        Assert.Contains("Npc text 2", Shown());
        // Reloading does not add Adara or Kailyn a second time; the party is back to four.
        Assert.Equal(4, globals.playerCharacters.Count);
        Assert.Empty(Engine.errors);
    }
}
