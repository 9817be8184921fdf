using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MissionSelectTests
{
    static string Selected() { return EventSystem.current.currentSelectedGameObject.name; }
    static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    // The camp's map after the given missions, with the mission select and mission 2's scene.
    static Globals StartAtCamp(TextAsset missions, params int[] completed)
    {
        Boot.Start();
        MissionSelectScene.RegisterCamp();
        MissionSelectScene.Register(missions);
        Engine.RegisterScene("driving mission 2", () => { });
        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        globals.completedMissions.AddRange(completed);
        globals.lastCompletedMission = completed.Length == 0 ? 0 : completed[completed.Length - 1];
        globals.LoadScene("camp command center");
        Engine.Frames(3);
        return globals;
    }

    [Fact]
    public void ChoosingMissionTwoAndHeadingOutLoadsItsScene()
    {
        Globals globals = StartAtCamp(null, 1);
        Program.Press(KeyCode.Return);
        Assert.Equal("mission select", Application.loadedLevelName);
        Assert.Equal("2", Selected());
        Assert.Equal("Mission 2", GameObject.Find("2").GetComponentInChildren<Text>().text);
        Assert.Equal("driving mission 2", TextOf("Description"));

        Program.Press(KeyCode.DownArrow);
        Assert.Equal("3", Selected());
        Assert.Equal("Mission 3", TextOf("Name"));
        Program.Press(KeyCode.UpArrow);
        Assert.Equal("Mission 2", TextOf("Name"));

        Program.Press(KeyCode.Return);
        Assert.Equal("Head Out", Selected());
        Program.Press(KeyCode.Return);
        Assert.Equal(2, globals.currentMission);
        Assert.Equal("driving mission 2", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    // The board opens nothing before the first mission is done. Line N of the text is mission N:
    // blank lines count, "\r" goes, the name ends at the first '~'. Completed missions leave the
    // list; Up skips one hidden id, then wraps through "Exit Mission Select"; Cancel backs out of
    // the confirmation, then leaves for the camp.
    [Fact]
    public void MissionTextAndListRules()
    {
        Globals globals = StartAtCamp(new TextAsset("missions", "Mission 1~a\r\n\r\nMission 3~x~y\r\nMission 4~z"));
        Program.Press(KeyCode.Return);
        Assert.Equal("camp command center", Application.loadedLevelName);
        Assert.Null(GameObject.Find("InteractableButton"));

        globals.completedMissions.AddRange(new[] { 1, 2 });
        globals.lastCompletedMission = 2;
        globals.LoadScene("camp command center");
        Engine.Frames(3);
        Program.Press(KeyCode.Return);
        Assert.Null(GameObject.Find("2"));
        Assert.Equal("3", Selected());
        Assert.Equal("Mission 3", TextOf("Name"));
        Assert.Equal("x~y", TextOf("Description"));
        Assert.Equal("Mission 4", GameObject.Find("4").GetComponentInChildren<Text>().text);
        Assert.Null(GameObject.Find("5"));

        Program.Press(KeyCode.UpArrow);
        Assert.Equal("Exit Mission Select", Selected());
        Program.Press(KeyCode.UpArrow);
        Assert.Equal("4", Selected());
        Assert.Equal("z", TextOf("Description"));

        Program.Press(KeyCode.Return);
        Assert.Equal("Head Out", Selected());
        Program.Press(KeyCode.Escape);
        Assert.Null(GameObject.Find("Mission Selected"));
        Assert.Equal("3", Selected());
        Program.Press(KeyCode.Escape);
        Assert.Equal("camp command center", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }
}
