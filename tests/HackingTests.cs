using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HackingTests
{
    // Start, two upright straight pipes, end: each pipe laid flat finishes the path.
    const string Corridor = "S> I^ I^ E<";

    static HackableDoor door;

    // The map with a hackable door beside the player; Return there loads the door's hack scene.
    static Globals EnterHack(int moves)
    {
        Boot.Start();
        HackScene.Register("hack door 7", Corridor, moves);
        MapScene.Register("hack test map", map =>
        {
            GameObject go = Make.Object("Hackable Door", map, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(HackableDoor), typeof(Interactable));
            go.transform.position = new Vector3(1, 0, 0);
            door = go.GetComponent<HackableDoor>();
            door.doorId = 7;
            door.hackSceneName = "hack door 7";
            door.angleWhenOpened = 90;
            door.timeToOpen = 0.5f;
            door.turnOffColliderWhenOpen = true;
            door.doorOpen = Sprite.Blank("door open");
            door.doorClosed = Sprite.Blank("door closed");
            door.doorToggleSound = Make.Clip("Door");
            Make.Button("InteractableButton", go, typeof(InteractableButton));
        });
        Application.LoadLevel("hack test map");
        Engine.Frames(3);
        File.Delete("saves/Autosave.txt");
        Program.Press(KeyCode.Return);
        return GameObject.Find("Globals").GetComponent<Globals>();
    }

    static Text Shown(string name) { return GameObject.Find(name).GetComponent<Text>(); }

    static HackingTile Tile(string name) { return GameObject.Find(name).GetComponent<HackingTile>(); }

    [Fact]
    public void TurningThePipesIntoAPathHacksTheDoorOpen()
    {
        Globals globals = EnterHack(2);
        Assert.Same(door, globals.doorBeingHacked);
        Assert.Null(GameObject.Find("Map"));
        Assert.True(Shown("HackingMovesDisplay").enabled);
        Assert.Equal("2", Shown("HackingMovesDisplay").text);

        Program.Press(KeyCode.Return);
        Program.Press(KeyCode.RightArrow);
        Program.Press(KeyCode.Return);
        Assert.True(Shown("Win").enabled);
        Assert.False(door.isOpen);
        // Keys no longer turn pipes once the level is won.
        Program.Press(KeyCode.Return);
        Assert.Equal(HackingDirection.Right, Tile("Tile 2,0").rotation);

        Engine.Frames(150);
        Assert.Null(GameObject.Find("Hacking"));
        Assert.True(GameObject.Find("Map").activeSelf);
        Assert.True(door.isOpen);
        Assert.Equal("door open", door.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(door.GetComponent<BoxCollider2D>().enabled);
        Assert.Contains(7, globals.doorIdsOpened);
        Assert.Equal(new[] { "HackingTileMoved", "HackingTileMoved", "Victory", "Door" }, Engine.soundsPlayed);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void RunningOutOfMovesLosesRetryRestoresAndLeavingKeepsTheDoorShut()
    {
        Globals globals = EnterHack(2);
        Program.Press(KeyCode.Return);
        Assert.Equal("1", Shown("HackingMovesDisplay").text);
        // The same pipe turned on to stand upright again costs nothing.
        Program.Press(KeyCode.Return);
        Assert.Equal("1", Shown("HackingMovesDisplay").text);
        Program.Press(KeyCode.RightArrow);
        Program.Press(KeyCode.Return);
        Assert.True(Shown("Lost").enabled);
        Assert.False(Shown("Win").enabled);
        Assert.Equal("0", Shown("HackingMovesDisplay").text);

        GameObject.Find("Retry").GetComponent<Button>().onClick.Invoke();
        Engine.Frames(3);
        Assert.Single(Object.FindObjectsOfType<HackingManager>());
        Assert.Null(GameObject.Find("Map"));
        Assert.False(Shown("Lost").enabled);
        Assert.Equal("2", Shown("HackingMovesDisplay").text);
        Assert.Equal(HackingDirection.Up, Tile("Tile 1,0").rotation);

        GameObject.Find("Back").GetComponent<Button>().onClick.Invoke();
        Engine.Frames(200);
        Assert.Null(GameObject.Find("Hacking"));
        Assert.True(GameObject.Find("Map").activeSelf);
        Assert.False(door.isOpen);
        Assert.DoesNotContain(7, globals.doorIdsOpened);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void BackByKeysLeavesTheHackWithTheDoorShut()
    {
        EnterHack(2);
        Program.Press(KeyCode.Tab);
        Program.Press(KeyCode.Return);
        Assert.Null(GameObject.Find("Hacking"));
        Assert.True(GameObject.Find("Map").activeSelf);
        Assert.False(door.isOpen);
        Assert.Empty(Engine.errors);
    }

    // Each pipe in its own level between a start and an end; the pipes whose level is won.
    static string[] Connecting(string layout, params string[] pipes)
    {
        List<string> won = new List<string>();
        foreach (string pipe in pipes)
        {
            HackScene.Register("hack shapes", layout.Replace("**", pipe));
            Application.LoadLevel("hack shapes");
            Engine.Frames(2);
            if (Shown("Win").enabled) won.Add(pipe);
        }
        return won.ToArray();
    }

    [Fact]
    public void PipesConnectOnTheSidesTheirShapeAndRotationOpen()
    {
        Boot.Start();
        const string straight = "S> ** E<", bend = "__ Ev / S> **";
        Assert.Equal(new[] { "I<", "T^", "X>" }, Connecting(straight, "I^", "I<", "T^", "T>", "X>", ".<"));
        Assert.Equal(new[] { "L<", "T<" }, Connecting(bend, "L^", "L>", "Lv", "L<", "T<", "Tv"));

        // Accept turns the selected pipe clockwise, Cancel counter-clockwise.
        Connecting(bend, "L^");
        Program.Press(KeyCode.Return);
        Assert.Equal(HackingDirection.Right, Tile("Tile 1,0").rotation);
        Assert.False(Shown("Win").enabled);
        Program.Press(KeyCode.Escape);
        Program.Press(KeyCode.Escape);
        Assert.Equal(HackingDirection.Left, Tile("Tile 1,0").rotation);
        Assert.True(Shown("Win").enabled);
        Assert.Empty(Engine.errors);
    }

    static void Click(HackingTile tile, int button)
    {
        Engine.mousePosition = GameObject.Find("Camera").GetComponent<Camera>().WorldToScreenPoint(tile.transform.position);
        Engine.mouseHeld[button] = true;
        Engine.Frame();
        Engine.mouseHeld[button] = false;
        Engine.Frames(3);
    }

    [Fact]
    public void AShieldLocksItsPipesUntilAPathReachesItsAttack()
    {
        Boot.Start();
        // The start opens on every side: right through two pipes joined to the shield above them,
        // the first turned away from the start, up through a flat pipe that keeps it from the
        // attack.
        HackScene.Register("hack shield", "Av __ __ __ / I> __ Hv __ / S^X T> T^ E<");
        Application.LoadLevel("hack shield");
        Engine.Frames(2);
        HackingTile lift = Tile("Tile 0,1"), locked = Tile("Tile 1,0");
        SpriteRenderer shield = GameObject.Find("Tile 2,1").GetComponent<SpriteRenderer>();
        Assert.False(Shown("Win").enabled);
        Assert.True(locked.isEnemyControlled);
        Assert.Equal(HackScene.shieldColor, locked.GetComponent<SpriteRenderer>().color);

        Click(locked, 0);
        Assert.Equal(HackingDirection.Right, locked.rotation);
        Click(lift, 1);
        Assert.Equal(HackingDirection.Up, lift.rotation);
        Assert.Equal("broken shield", shield.sprite.name);
        Assert.False(locked.isEnemyControlled);

        // Turned away from the attack, the pipe leaves the shield whole and locking again.
        Program.Press(KeyCode.Return);
        Assert.Equal(HackingDirection.Right, lift.rotation);
        Assert.Equal("shield", shield.sprite.name);
        Assert.True(locked.isEnemyControlled);

        // Back to the attack, then the freed pipe turned to the start wins.
        Click(lift, 1);
        Click(locked, 0);
        Assert.Equal(HackingDirection.Down, locked.rotation);
        Assert.True(Shown("Win").enabled);
        Assert.Equal(new[] { "HackingTileMoved", "ShieldDisable", "HackingTileMoved", "ShieldEnable", "HackingTileMoved", "ShieldDisable", "HackingTileMoved", "Victory" }, Engine.soundsPlayed);

        // A pipe turned to join the start to an end that an intact shield holds is locked, and
        // wins nothing.
        HackScene.Register("hack shield", "__ __ Hv / S> I^ E<X");
        Application.LoadLevel("hack shield");
        Engine.Frames(2);
        Click(Tile("Tile 1,0"), 0);
        Assert.True(Tile("Tile 1,0").isEnemyControlled);
        Assert.False(Shown("Win").enabled);

        // The first selection lands on a locked pipe: Return leaves it.
        HackScene.Register("hack shield", "__ Hv __ / S> I^ E<");
        Application.LoadLevel("hack shield");
        Engine.Frames(2);
        Program.Press(KeyCode.Return);
        Assert.Equal(HackingDirection.Up, Tile("Tile 1,0").rotation);
        Assert.False(Shown("Win").enabled);
        Assert.Empty(Engine.errors);
    }
}
