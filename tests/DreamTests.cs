/*
 * Runs three dream scenes that the tests build themselves. Dreamer adds a tagged main camera at z
 * = -10 and a player with the given movement component and a half-unit collider. Trigger turns an
 * object into a trigger box at a position, and RunUntilLoaded steps frames until the named scene
 * is current. Each test holds arrow keys through Engine.keysHeld, counts sounds with Played and
 * waits for the dream to hand over to its next scene, then checks Globals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The dream sequences: fixture dream scenes hold the player, the camera and the dream's objects.
public class DreamTests
{
    static GameObject Dreamer(System.Type movement)
    {
        GameObject camera = Make.Object("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        // A null parent puts the object at the scene root, and the other scripts find it by the
        // name "Player".
        GameObject player = Make.Object("Player", null, typeof(SpriteRenderer), typeof(BoxCollider2D), movement);
        player.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        return player;
    }

    static GameObject Trigger(GameObject go, float x, float y, float width, float height)
    {
        go.AddComponent<BoxCollider2D>();
        go.GetComponent<BoxCollider2D>().size = new Vector2(width, height);
        go.GetComponent<BoxCollider2D>().isTrigger = true;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static void RunUntilLoaded(string scene)
    {
        // The loop stops after 1000 frames, so a scene that never loads ends it, and the test's
        // next assertions then fail.
        for (int i = 0; i < 1000 && Application.loadedLevelName != scene; i++) Engine.Frame();
    }

    static int Played(string sound) { return Engine.soundsPlayed.Count(s => s == sound); }

    [Fact]
    public void CoinsAreCollectedOnTheDescentAndTheExitEndsIt()
    {
        Boot.Start();
        Engine.RegisterScene("camp barracks", () => { });
        // The prefab is made outside the scene and given to the generator; the "Dream Coin(Clone)"
        // checked later is one of its copies.
        GameObject coinPrefab = Trigger(Make.Prefab("Dream Coin", typeof(DreamCoin)), 0, 0, 0.5f, 0.5f);
        Engine.RegisterScene("dream descent", () =>
        {
            PlayerMovementNoY dreamer = Dreamer(typeof(PlayerMovementNoY)).GetComponent<PlayerMovementNoY>();
            dreamer.speed = 2;
            dreamer.fallingRate = 2;
            // The first coin sits at x = 1 in the path of the rightward move, and picking it up
            // plays BountySuccess once.
            Trigger(Make.Object("First Coin", null, typeof(DreamCoin)), 1, 0, 0.5f, 0.5f).GetComponent<DreamCoin>().isFirst = true;
            // This coin is 3 units wide at y = -1.5, so the player collects it while falling.
            Trigger(Make.Object("Low Coin", null, typeof(DreamCoin)), 0.5f, -1.5f, 3, 0.5f);
            DreamCoinGenerator generator = Make.Object("Coin Generator", null, typeof(DreamCoinGenerator)).GetComponent<DreamCoinGenerator>();
            generator.DreamCoinPrefab = coinPrefab;
            generator.respawnTime = 0.5f;
            DreamWall near = Make.Object("Near Wall", null, typeof(SpriteRenderer), typeof(DreamWall)).GetComponent<DreamWall>();
            near.transform.position = new Vector3(3, 0, 0);
            DreamWall far = Make.Object("Far Wall", null, typeof(SpriteRenderer), typeof(DreamWall)).GetComponent<DreamWall>();
            far.transform.position = new Vector3(0, 50, 0);
            near.fadeTime = far.fadeTime = 0.5f;
            // The near wall is 3 units from the start, inside playerDistanceToFade of 5, and stays
            // white. The far wall is 50 units up and ends with alpha 0.
            near.playerDistanceToFade = far.playerDistanceToFade = 5;
            // The sky starts almost transparent and reaches full alpha within about a second, and
            // after that its DreamFadeIn component is gone.
            Make.Object("Dream Sky", null, typeof(SpriteRenderer), typeof(DreamFadeIn)).GetComponent<DreamFadeIn>().fadeInTime = 1;
            // The exit is 20 units wide at y = -5, wide enough to catch the player wherever the
            // descent ends.
            Trigger(Make.Object("Exit", null, typeof(DreamExit)), 0, -5, 20, 0.5f);
        });
        Application.LoadLevel("dream descent");
        Engine.Frames(2);
        Transform player = GameObject.Find("Player").transform;
        Assert.True(GameObject.Find("Dream Sky").GetComponent<SpriteRenderer>().color.a < 0.1f);

        Engine.keysHeld.Add(KeyCode.RightArrow);
        Engine.Frames(20);
        Engine.keysHeld.Remove(KeyCode.RightArrow);
        Assert.Null(GameObject.Find("First Coin"));
        Assert.Equal(1, Played("BountySuccess"));
        // Height is recorded after the sideways move, so the lower y later shows the fall.
        float top = player.position.y;
        Assert.True(player.position.x > 0.5f);

        Engine.Frames(50);
        Assert.True(player.position.y < top);
        Assert.Null(GameObject.Find("Low Coin"));
        Assert.NotNull(GameObject.Find("Dream Coin(Clone)"));
        Assert.Equal(Color.white, GameObject.Find("Near Wall").GetComponent<SpriteRenderer>().color);
        Assert.Equal(0f, GameObject.Find("Far Wall").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, GameObject.Find("Dream Sky").GetComponent<SpriteRenderer>().color.a);
        Assert.Null(GameObject.Find("Dream Sky").GetComponent<DreamFadeIn>());

        RunUntilLoaded("camp barracks");
        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        Assert.Equal("camp barracks", Application.loadedLevelName);
        Assert.Equal("camp barracks", globals.currentSceneName);
        // After the dream exit the barracks loads with playerStartSpawnId set to -1.
        Assert.Equal(-1, globals.playerStartSpawnId);
        Assert.True(Played("BountySuccess") >= 2);
        // The barracks is loaded exactly once even though the player may stay inside the exit
        // trigger.
        Assert.Single(Engine.loadedScenes, s => s == "camp barracks");
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BurningEveryVillagerLoadsTheClearing()
    {
        Boot.Start();
        Engine.RegisterScene("3-clearing", () => { });
        GameObject explosion = Make.Prefab("Small Explosion");
        GameObject firework = Make.Prefab("Firework");
        Engine.RegisterScene("3-pillar dream", () =>
        {
            Dreamer(typeof(PlayerMovementNoCameraMove)).GetComponent<PlayerMovementNoCameraMove>().speed = 3;
            // The fire sits at (0, 4), and every villager is given its transform and the explosion
            // prefab.
            GameObject fire = Trigger(Make.Object("Dream Fire", null, typeof(DreamFire)), 0, 4, 1, 1);
            for (int i = 1; i <= 6; i++)
            {
                // Six villagers stand at x = 1 to 6 along y = 0, so the player moving right meets
                // them one after another.
                NpcRunToDreamFire npc = Trigger(Make.Object("Villager", null, typeof(NpcRunToDreamFire)), i, 0, 0.5f, 0.5f).GetComponent<NpcRunToDreamFire>();
                npc.speed = 4;
                npc.dreamFire = fire.transform;
                npc.smallExplosionPrefab = explosion;
            }
            Make.Object("Hightown").transform.position = new Vector3(0, 20, 0);
            Make.Object("Fireworks", null, typeof(DreamFireworkGenerator)).GetComponent<DreamFireworkGenerator>().FireworkPrefab = firework;
        });
        Application.LoadLevel("3-pillar dream");
        Engine.Frames(2);
        // A looping FireBurning source is already playing on Globals when the scene starts.
        Assert.Contains(GameObject.Find("Globals").GetComponents<AudioSource>(), a => a.isPlaying && a.loop && a.clip.name == "FireBurning");

        Engine.keysHeld.Add(KeyCode.RightArrow);
        Engine.Frames(15);
        Assert.Equal(1, Played("Explosion1"));
        Assert.NotNull(GameObject.Find("Small Explosion(Clone)"));
        Engine.Frames(125);
        Engine.keysHeld.Remove(KeyCode.RightArrow);
        // Each villager plays Explosion1 once, so six plays mean every villager has burned; a
        // firework has appeared and the scene has not changed yet.
        Assert.Equal(6, Played("Explosion1"));
        Assert.NotNull(GameObject.Find("Firework(Clone)"));
        Assert.Equal("3-pillar dream", Application.loadedLevelName);

        RunUntilLoaded("3-clearing");
        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        Assert.Equal("3-clearing", Application.loadedLevelName);
        // The clearing is entered at spawn 8.
        Assert.Equal(8, globals.playerStartSpawnId);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheWalkOutSlowsToAStopAndLoadsTheBarracks()
    {
        Boot.Start();
        Engine.RegisterScene("camp barracks", () => { });
        Engine.RegisterScene("dream walk out", () =>
        {
            PlayerMovementNoCameraMove walker = Dreamer(typeof(PlayerMovementNoCameraMove)).GetComponent<PlayerMovementNoCameraMove>();
            walker.speed = 2;
            walker.timeBeforeStopping = 1;
        });
        Application.LoadLevel("dream walk out");
        Engine.Frame();
        // The frame count is taken after the first frame of the scene and used for the load window
        // below.
        int loaded = Engine.frameCount;
        PlayerMovementNoCameraMove player = GameObject.Find("Player").GetComponent<PlayerMovementNoCameraMove>();

        Engine.keysHeld.Add(KeyCode.UpArrow);
        Engine.Frames(10);
        float early = player.transform.position.y;
        Engine.Frames(10);
        float late = player.transform.position.y - early;
        // The second ten frames cover less ground than the first ten, so the walk slows while
        // UpArrow is still held.
        Assert.True(early > 0 && late > 0 && late < early);
        Assert.Equal("dream walk out", Application.loadedLevelName);

        RunUntilLoaded("camp barracks");
        Engine.keysHeld.Remove(KeyCode.UpArrow);
        Assert.Equal("camp barracks", GameObject.Find("Globals").GetComponent<Globals>().currentSceneName);
        // The barracks loads 48 to 53 frames after that first frame, a band that allows for frame
        // steps.
        Assert.InRange(Engine.frameCount - loaded, 48, 53);
        Assert.Empty(Engine.errors);
    }
}
