/*
 * Starts mission 1 through Globals, which loads the driving scene with the blank map held
 * underneath, and checks steering, a crash into the rock, reaching the exit and skipping.
 * HoldUntilSound holds a key until a sound is recorded or the frame limit passes.
 * AssertCampTransitionFollows checks the shared ending, where the drive gives way to the camp
 * transition cutscene on "merc camp".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests
{
    static Transform Truck() { return GameObject.Find("DrivingPlayer").transform; }

    // Holds the key until the sound plays (or the frames run out).
    static void HoldUntilSound(KeyCode key, string sound, int frames)
    {
        Engine.keysHeld.Add(key);
        // The key is released as soon as the sound shows up, so the truck's position is read at
        // that event rather than frames later.
        for (int i = 0; i < frames && !Engine.soundsPlayed.Contains(sound); i++) Engine.Frame();
        Engine.keysHeld.Remove(key);
    }

    static void StartDrive()
    {
        Boot.Start();
        DrivingScene.Register("driving mission intro");
        MapScene.Register("merc camp");
        GameObject.Find("Globals").GetComponent<Globals>().StartMission(1);
        Engine.Frames(3);
    }

    // The countdown runs out, "Driving" is popped and the camp transition cutscene plays on its map.
    static void AssertCampTransitionFollows()
    {
        Engine.Frames(160);
        Assert.Null(GameObject.Find("Driving"));
        Assert.Equal("merc camp", Engine.loadedScenes.Last());
        Assert.Equal("camp transition", GameObject.Find("Cutscene").GetComponentInChildren<CutsceneManager>()._cutsceneId);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void SteeringDrivesTheTruckAndARockSendsItBackToTheCheckpoint()
    {
        StartDrive();
        // The blank map is loaded and put on hold under the drive.
        Assert.Equal(new[] { "title", "driving mission intro", "blank" }, Engine.loadedScenes);
        // No "Map" object is active while the drive runs on top of the blank scene.
        Assert.Null(GameObject.Find("Map"));

        Engine.keysHeld.Add(KeyCode.UpArrow);
        Engine.Frames(10);
        Vector3 position = Truck().position;
        Assert.True(position.y > 0, "truck at " + position);
        Assert.Equal(0f, position.x);
        // The camera follows the truck's height at x = 0 and z = -10.
        Assert.Equal(new Vector3(0, position.y, -10), GameObject.Find("Main Camera").transform.position);

        // On through the checkpoint into the rock.
        HoldUntilSound(KeyCode.UpArrow, "GotHitDriving", 100);
        // After "GotHitDriving" the truck is back at the checkpoint, (0, 2, 0).
        Assert.Equal(new Vector3(0, 2, 0), Truck().position);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void ReachingTheExitFinishesTheMissionAndTheCampTransitionFollows()
    {
        StartDrive();
        HoldUntilSound(KeyCode.RightArrow, "Victory", 100);
        Assert.True(GameObject.Find("DrivingManager").GetComponent<DrivingManager>().IsPlayerFinished);
        Assert.True(GameObject.Find("Victory").GetComponentInChildren<Text>().enabled);
        AssertCampTransitionFollows();
    }

    [Fact]
    public void TheSkipButtonFinishesTheMission()
    {
        StartDrive();
        // Tab moves the selection to the skip button, and Return confirms it without the Victory
        // sound.
        Program.Press(KeyCode.Tab);
        Assert.True(GameObject.Find("Skip Button").GetComponentInChildren<Text>().enabled);
        Program.Press(KeyCode.Return);
        Assert.DoesNotContain("Victory", Engine.soundsPlayed);
        AssertCampTransitionFollows();
    }
}
