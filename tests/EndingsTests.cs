/*
 * Checks the cheats object on a map, the credits scene reached from the title menu and left with
 * Escape, the demo's end screen reached after "meeting Kenton" with its button back to the title,
 * and the title's sparks. Hold presses its keys together for a single frame, releases them and
 * runs two more frames. Those extra frames let Cheats act and rewrite its overlay text before
 * anything is checked.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Cheats on a map, the credits, the demo's end after "meeting Kenton", and the title's sparks.
public class EndingsTests
{
    static void Hold(params KeyCode[] keys)
    {
        foreach (KeyCode key in keys) Engine.keysHeld.Add(key);
        Engine.Frame();
        foreach (KeyCode key in keys) Engine.keysHeld.Remove(key);
        Engine.Frames(2);
    }

    [Fact]
    public void CheatKeysTurnMapObjectsOffAndBackOn()
    {
        Boot.Start();
        GameObject debugText = Make.Prefab("Debug Text");
        Make.Text("Text", debugText);
        MapScene.Register("cheats map", map =>
        {
            Make.Object("BackgroundCollider", map);
            Make.Object("Enemy", map, typeof(SpriteRenderer), typeof(SpriteAnimation), typeof(MapEnemy));
            Make.Object("Trigger", map, typeof(CutsceneTransition));
            // Ambush starts inactive, and the check below confirms it is still off once the map
            // has loaded.
            Make.Object("Ambush", map, typeof(SpriteRenderer), typeof(SpriteAnimation), typeof(MapEnemy)).SetActive(false);
            Make.Object("Cheats", map, typeof(Cheats)).GetComponent<Cheats>().debugTextPrefab = debugText;
        });
        Application.LoadLevel("cheats map");
        Engine.Frames(3);
        Transform scene = GameObject.Find("Map").transform;
        Assert.False(scene.FindChild("Ambush").gameObject.activeSelf);
        Text overlay = GameObject.Find("Debug Text").transform.FindChild("Text").GetComponent<Text>();
        // The overlay lists the three toggles with their keys, all True before any cheat key is
        // pressed.
        Assert.Equal("Shift to enable, Ctrl to disable\nCutscenes (T) - True\nEnemies (E) - True\nWalls (W) - True", overlay.text);

        // Each cheat key pressed with Control turns its object off, and pressed with Shift turns
        // it back on, with its overlay line following. LeftControl and RightShift show that either
        // side's modifier counts.
        foreach (var cheat in new[] { new { key = KeyCode.T, target = "Trigger", line = "Cutscenes (T) - " },
            new { key = KeyCode.E, target = "Enemy", line = "Enemies (E) - " }, new { key = KeyCode.W, target = "BackgroundCollider", line = "Walls (W) - " } })
        {
            Hold(KeyCode.LeftControl, cheat.key);
            Assert.False(scene.FindChild(cheat.target).gameObject.activeSelf);
            Assert.Contains(cheat.line + "False", overlay.text);
            Hold(KeyCode.RightShift, cheat.key);
            Assert.True(scene.FindChild(cheat.target).gameObject.activeSelf);
            Assert.Contains(cheat.line + "True", overlay.text);
        }
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    [Fact]
    public void CreditsAndTheDemoEndLeadBackToTheTitle()
    {
        Boot.Start();
        Engine.RegisterScene("credits", () => Make.Object("Credits", null, typeof(EndCredits)));
        // The title's Credits button leads to credits, and Escape there returns to the title with
        // Globals' currentSceneName updated.
        GameObject.Find("Credits").GetComponent<Button>().onClick.Invoke();
        Engine.Frames(2);
        Assert.Equal("credits", Application.loadedLevelName);
        Assert.Null(GameObject.Find("Title"));
        Program.Press(KeyCode.Escape);
        Assert.Equal("title", Application.loadedLevelName);
        Assert.Equal("title", GameObject.Find("Globals").GetComponent<Globals>().currentSceneName);
        Assert.NotNull(GameObject.Find("Main Menu Panel"));
        Program.Press(KeyCode.DownArrow);
        Program.Press(KeyCode.DownArrow);
        // Two DownArrows from the first menu entry reach credits again, so credits is the third
        // entry.
        Program.Press(KeyCode.Return);
        Assert.Equal("credits", Application.loadedLevelName);

        // The last cutscene of the demo, played on its map, ends on the demo's end screen.
        Engine.RegisterScene("demoEnd", () =>
        {
            Button back = Make.Button("Back To Title", null, typeof(GoToTitle));
            // The test adds the listener itself, so the button's click calls BackToTitle.
            back.onClick.AddListener(back.GetComponent<GoToTitle>().BackToTitle);
        });
        MapScene.Register("kenton map", map =>
        {
            CutsceneTransition trigger = Make.Object("Kenton Trigger", map, typeof(BoxCollider2D), typeof(CutsceneTransition)).GetComponent<CutsceneTransition>();
            trigger.GetComponent<BoxCollider2D>().size = new Vector2(1, 1);
            // The 1 by 1 trigger sets off "meeting Kenton" without any key being held.
            trigger.GetComponent<BoxCollider2D>().isTrigger = true;
            trigger.cutsceneName = "meeting Kenton";
            trigger.cutsceneManagerPrefab = Boot.cutsceneManagerPrefab;
        });
        Application.LoadLevel("kenton map");
        // Sixty frames cover the trigger, the cutscene and the load of "demoEnd".
        Engine.Frames(60);
        Assert.Equal("demoEnd", Application.loadedLevelName);
        Assert.Contains("meeting Kenton", GameObject.Find("Globals").GetComponent<Globals>().cutscenesPlayed);
        GameObject.Find("Back To Title").GetComponent<Button>().onClick.Invoke();
        Engine.Frames(2);
        Assert.Equal("title", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
        File.Delete("saves/Autosave.txt");
    }

    [Fact]
    public void TitleSparksFadeInAndMove()
    {
        Boot.Start();
        TitleSpark spark = Object.FindObjectOfType<TitleSpark>();
        Image image = spark.GetComponent<Image>();
        Vector2 start = spark.GetComponent<RectTransform>().anchoredPosition;
        // The spark's position and alpha are read now and compared after 20 frames, to show it has
        // moved and grown more opaque.
        float alpha = image.color.a;
        Engine.Frames(20);
        Assert.NotEqual(start, spark.GetComponent<RectTransform>().anchoredPosition);
        Assert.True(image.color.a > alpha);
        Engine.Frames(600);
        // After 600 more frames there is more than one spark.
        Assert.True(Object.FindObjectsOfType<TitleSpark>().Length > 1);
        Assert.Empty(Engine.errors);
    }
}
