/*
 * Plays cutscenes, either ones the tests parse into GlobalData's CutsceneFactory or ones the game
 * already has, and checks walk-in triggers, pause, skip, choices that lead into cutscenes, and the
 * parser's rules. AddCutscenes swaps the factory's data file and sends Awake again so the new text
 * is parsed. MapWithTrigger registers a map whose player stands on a trigger, with cutscene spawn
 * 1 at (2, 0). Shown and Click reach a named UI object's direct child by name. Tests that run a
 * map remove saves/Autosave.txt when done.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests
{
    // Cutscenes of the tests' own, parsed by GlobalData's factory just as it parses data/cutscenes.txt.
    static void AddCutscenes(string text)
    {
        CutsceneFactory factory = GameObject.Find("GlobalData").GetComponent<CutsceneFactory>();
        factory.dataFile = new TextAsset("test cutscenes", text);
        // Awake must be sent after dataFile is replaced, because Awake is what reads the text into
        // cutscenes.
        Engine.Send(factory, "Awake", null);
    }

    // A map whose player stands on the walk-in trigger of a cutscene; cutscene spawn 1 at (2, 0).
    static void MapWithTrigger(string scene, string cutscene)
    {
        MapScene.Register(scene, map =>
        {
            GameObject trigger = Make.Object("Cutscene Trigger", map, typeof(BoxCollider2D), typeof(CutsceneTransition));
            // The collider is a trigger, so the player standing on it sets off CutsceneTransition
            // instead of being blocked.
            trigger.GetComponent<BoxCollider2D>().isTrigger = true;
            trigger.GetComponent<CutsceneTransition>().cutsceneName = cutscene;
            trigger.GetComponent<CutsceneTransition>().cutsceneManagerPrefab = Boot.cutsceneManagerPrefab;
            GameObject spawn = Make.Object("Spawn", map, typeof(CutsceneSpawn));
            spawn.GetComponent<CutsceneSpawn>().spawnId = 1;
            spawn.transform.position = new Vector3(2, 0, 0);
        });
    }

    static string Shown(string box, string field)
    {
        // FindChild looks only at direct children. GameObject.Find returns null for an inactive or
        // missing box, and that makes this line throw.
        return GameObject.Find(box).transform.FindChild(field).GetComponent<Text>().text;
    }

    static void Click(string parent)
    {
        GameObject.Find(parent).transform.FindChild("Button").GetComponent<Button>().onClick.Invoke();
    }

    static Globals Globals() { return GameObject.Find("Globals").GetComponent<Globals>(); }

    [Fact]
    public void WalkedIntoCutscenePlaysItsPartsThenWhatFollows()
    {
        Boot.Start();
        // The header lines give the id and the map. Each "part:" starts a part: the first lasts
        // 0.4 seconds, spawns Guard as id 7 at spawn 1 and moves it at speed 5, and the second
        // attaches text to id 7.
        AddCutscenes("id: The Plan\nmap: 3-clearing\npart:\nsecondsLong: 0.4\nspawn: id=7, spawnId=1, name=Guard, animation=Quade\n"
            + "move: id=7, angle=0.5, speed=5\npart:\ntext: attachToId=7, text=The Plan\n");
        MapWithTrigger("3-clearing", "The Plan");
        MapScene.Register("3-camp");
        Application.LoadLevel("3-clearing");
        Engine.Frames(5);

        Assert.NotNull(GameObject.Find("Cutscene"));
        Assert.NotNull(GameObject.Find("Skip Cutscene Button"));
        Transform guard = GameObject.Find("Guard").transform;
        // The guard appears at the spawn's x of 2 and has already moved right within five frames.
        Assert.True(guard.position.x > 2);

        Click("Pause Cutscene Button");
        // While paused, the guard's position is frozen, the second part's text has not appeared
        // and the button label reads Unpause.
        float pausedAt = guard.position.x;
        Engine.Frames(30);
        Assert.Equal(pausedAt, guard.position.x);
        Assert.Null(GameObject.Find("Cutscene Text(Clone)"));
        Assert.Equal("Unpause", Shown("Pause Cutscene Button", "Text"));
        Click("Pause Cutscene Button");
        Engine.Frames(30);

        // At speed 5 for 0.4 seconds the guard covers about 2 units, so starting from x = 2 it
        // stops near 4. The 3.5 to 4.5 band allows for frame steps.
        float stoppedAt = guard.position.x;
        Assert.True(stoppedAt > 3.5f && stoppedAt < 4.5f);
        // The text is attached to id 7, so the text box takes the spawned object's name, Guard.
        Assert.Equal("Guard", Shown("Cutscene Text(Clone)", "Name"));
        Assert.Equal("The Plan", Shown("Cutscene Text(Clone)", "Text"));
        Engine.Frames(10);
        // The guard stays put during the text part, because the move belonged only to the first
        // part.
        Assert.Equal(stoppedAt, guard.position.x);

        // Return ends the cutscene: it is recorded in cutscenesPlayed, "3-camp" is loaded and the
        // next cutscene's text is on screen.
        Program.Press(KeyCode.Return);
        Assert.Equal("The Plan", Globals().cutscenesPlayed[0]);
        Assert.Contains("3-camp", Engine.loadedScenes);
        Assert.Equal("Pillar Attacks", Shown("Cutscene Text(Clone)", "Text"));
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    [Fact]
    public void ATurnTargetThatAppearsLaterIsFacedAndTheCameraKeepsToTheBackground()
    {
        Boot.Start();
        // cameraPosition asks for the camera at (10, 9), and turnToId with speed 0 turns Guard
        // toward object 8 without moving it.
        AddCutscenes("id: Lookout\nmap: lookout map\ncameraPosition: 10 9\npart:\nsecondsLong: 5\n"
            + "spawn: id=7, spawnId=1, name=Guard\nmove: id=7, turnToId=8, speed=0\n");
        MapScene.Register("lookout map", map =>
        {
            // The scene's player is off, and its camera stands away from the origin.
            map.transform.Find("Player").gameObject.SetActive(false);
            // The player is off and the camera starts at (5, 3), so the position checked below
            // comes from the cutscene rather than from the map's own setup.
            map.transform.Find("Main Camera").position = new Vector3(5, 3, -10);
            Make.Object("Spawn", map, typeof(CutsceneSpawn)).GetComponent<CutsceneSpawn>().spawnId = 1;
            GameObject lookout = Make.Object("Lookout", map, typeof(CutsceneObjectId));
            lookout.GetComponent<CutsceneObjectId>().cutsceneObjectId = 8;
            lookout.transform.position = new Vector3(3, 0, 0);
            // Lookout starts inactive, so the turn target is missing when the part begins.
            lookout.SetActive(false);
        });
        Object.Instantiate(Boot.cutsceneManagerPrefab).GetComponent<CutsceneManager>().Init("Lookout", false);
        Engine.Frames(3);
        // A 40 by 30 background leaves the view's centre room up to (11.1, 10).
        Assert.Equal(new Vector3(10, 9, -10), GameObject.Find("Main Camera").transform.position);

        Transform guard = GameObject.Find("Guard").transform;
        Assert.Equal(0, guard.eulerAngles.z);
        GameObject.Find("Cutscene").transform.Find("Lookout").gameObject.SetActive(true);
        Engine.Frame();
        // Once Lookout is active, one frame is enough for Guard to face it. The check allows three
        // decimal places.
        Assert.Equal(270, guard.eulerAngles.z, 3);
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    [Fact]
    public void SkippedCutsceneEndsTheSameWayAndOpensItsDoor()
    {
        Boot.Start();
        // "camp transition" is not added by AddCutscenes, so it comes from the cutscene data
        // GlobalData already loaded.
        MapWithTrigger("3-clearing", "camp transition");
        MapScene.Register("merc camp", map =>
        {
            CutsceneDoor door = Make.Object("Door", map, typeof(SpriteRenderer), typeof(CutsceneDoor)).GetComponent<CutsceneDoor>();
            door.cutsceneToOpen = "camp transition";
            // This sprite is compared by reference later to show the door swapped to it.
            door.doorOpen = Sprite.Create(new Texture2D(10, 10), new Rect(0, 0, 10, 10), new Vector2(0.5f, 0.5f));
            door.angleWhenOpened = 90;
        });
        Application.LoadLevel("3-clearing");
        Engine.Frames(30);
        Assert.Equal("camp transition", Shown("Cutscene Text(Clone)", "Text"));

        // Escape opens the skip prompt with its "Button" selected, and Return confirms it.
        Program.Press(KeyCode.Escape);
        Assert.Equal("Button", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        Program.Press(KeyCode.Return);

        // Skipping ends the cutscene the same way playing it through does: it is recorded, "merc
        // camp" loads and the matching CutsceneDoor is open, turned to 90 and showing doorOpen.
        Assert.Equal("camp transition", Globals().cutscenesPlayed[0]);
        Assert.Equal("merc camp", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Cutscene"));
        CutsceneDoor opened = GameObject.Find("Door").GetComponent<CutsceneDoor>();
        Assert.True(opened.isOpen);
        Assert.Equal(90, opened.transform.eulerAngles.z);
        Assert.Same(opened.doorOpen, opened.GetComponent<SpriteRenderer>().sprite);
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    [Fact]
    public void ChoiceAnswerUnlocksItsRewardAndIsNotOfferedAgain()
    {
        Boot.Start();
        MapScene.Register("2-swamp forest", map =>
        {
            GameObject choice = Make.Object("Choice", map, typeof(BoxCollider2D), typeof(Choice));
            choice.GetComponent<BoxCollider2D>().isTrigger = true;
            // The choiceId selects which question and answers appear, and they come from the
            // game's data.
            choice.GetComponent<Choice>().choiceId = "swamp forest merc";
        });
        Application.LoadLevel("2-swamp forest");
        Engine.Frames(3);

        GameObject[] answers = GameObject.FindGameObjectsWithTag("ChoiceButton");
        // The first answer is "Stay away for now" and the second is "Approach him"; answers[1]
        // below therefore picks "Approach him".
        Assert.Equal(new[] { "Stay away for now", "Approach him" }, System.Array.ConvertAll(answers, a => a.transform.FindChild("Text").GetComponent<Text>().text));
        // Player movement is off while the choice is open and comes back on once the cutscene that
        // follows has ended.
        Assert.False(GameObject.Find("Player").GetComponent<PlayerMovement>().enabled);
        answers[1].GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        Assert.Equal("Particle Beam\nnow available in the shop!", Shown("Treasure Window(Clone)", "Text"));
        Assert.Contains("Treasure", Engine.soundsPlayed);
        Engine.Frames(30);

        Globals globals = Globals();
        Assert.Contains("Particle Beam", globals.shopOptionsAvailable);
        // The answer is stored as the choice id plus " caught", and the treasure it unlocks joins
        // shopOptionsAvailable.
        Assert.Contains("swamp forest merc caught", globals.alreadyMadeChoices);
        Assert.Empty(GameObject.FindGameObjectsWithTag("ChoiceButton"));
        Assert.Equal("Lost Man Choice", Shown("Cutscene Text(Clone)", "Text"));

        Program.Press(KeyCode.Escape);
        Program.Press(KeyCode.Return);
        Assert.Equal("Lost Man Choice", globals.cutscenesPlayed[0]);
        // No choice buttons come back after the cutscene, even with the player still inside the
        // trigger.
        Assert.Empty(GameObject.FindGameObjectsWithTag("ChoiceButton"));
        Assert.True(GameObject.Find("Player").GetComponent<PlayerMovement>().enabled);
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    [Fact]
    public void BroenStaysStillAfterHisOfferIsAccepted()
    {
        Boot.Start();
        Globals().sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(5));
        MapScene.Register("prison", map =>
        {
            GameObject choice = Make.Object("Choice", map, typeof(BoxCollider2D), typeof(Choice));
            choice.GetComponent<BoxCollider2D>().isTrigger = true;
            choice.GetComponent<Choice>().choiceId = "optional prison sequence";
            GameObject broen = Make.Object("Broen", map, typeof(SpriteRenderer), typeof(SpriteAnimation), typeof(BoxCollider2D), typeof(MapEnemy));
            broen.transform.position = new Vector3(5, 0, 0);
            broen.GetComponent<MapEnemy>().currentAIType = MapEnemy.EnemyOnMapAIType.Patrol;
            // Broen gets a patrol AI and a nonzero speed, so his unchanged position below is what
            // shows that accepting the offer holds him still.
            broen.GetComponent<MapEnemy>().speed = 1;
            Make.Object("Circle", broen);
        });
        Application.LoadLevel("prison");
        Engine.Frames(3);
        GameObject[] answers = GameObject.FindGameObjectsWithTag("ChoiceButton");
        Assert.Equal("Accept his offer", answers[0].transform.FindChild("Text").GetComponent<Text>().text);
        answers[0].GetComponent<Button>().onClick.Invoke();
        // The position is read right after the click and compared 30 frames later.
        Vector3 at = GameObject.Find("Broen").transform.position;
        Engine.Frames(30);
        Assert.Equal(at, GameObject.Find("Broen").transform.position);
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    [Fact]
    public void ParserSkipsLinesWithoutColonSplitsOnDashesAndBreaksTextOnTilde()
    {
        Boot.Start();
        // A line of dashes separates cutscenes, and the colonless line in "first" is skipped, so
        // its only part has sound Door. In "second", text takes everything after "text=",
        // including the comma, and the tilde becomes a line break.
        AddCutscenes("---\nid: first\nmap: nowhere\nThe guard walks in, slowly\npart:\nsound: Door\n---\n"
            + "id: second\nmap: parser map\npart:\ntext: name=Guard, text=one~two, three\n");
        MapScene.Register("parser map");
        CutsceneFactory factory = GameObject.Find("GlobalData").GetComponent<CutsceneFactory>();
        Assert.Equal("nowhere", factory.GetCutscene("first").map);
        Assert.Equal("Door", factory.GetCutscene("first").parts[0].sound);
        Assert.Single(factory.GetCutscene("second").parts);

        // The cutscene is started directly through Init, with no trigger, since "parser map" has
        // none.
        Object.Instantiate(Boot.cutsceneManagerPrefab).GetComponent<CutsceneManager>().Init("second", false);
        Engine.Frames(30);
        Assert.Equal("one\ntwo, three", Shown("Cutscene Text(Clone)", "Text"));
        Assert.Empty(Engine.errors);
    }
}
