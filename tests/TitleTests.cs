/*
 * Checks the title screen: that the data files read the same under a culture that writes decimal
 * commas, that keys move through the menus with their sounds, and that the link and quit buttons
 * report what they did. Selected reads the name of whatever the event system has focused. Each
 * test starts from Boot.Start, so each test starts from a fresh title.
 */
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class TitleTests
{
    static string Selected() { return EventSystem.current.currentSelectedGameObject.name; }

    [Fact]
    public void TheDataFilesReadTheSameWhereTheLocaleWritesDecimalCommas()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        // German formatting writes 0.5 as "0,5", so any parse that follows the thread culture
        // would misread the data values below.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Boot.Start();
            GameObject globalData = GameObject.Find("GlobalData");
            Assert.Equal(0.5f, globalData.GetComponent<BattleFireAnimationFactory>().GetBattleFireAnimation("Initial", "1").timeToFire);
            Assert.Equal(0.3f, globalData.GetComponent<SoundFactory>().GetTimeBetweenFootsteps(PlayerClass.Initial));
            Assert.Equal(0.5f, globalData.GetComponent<CutsceneFactory>().GetCutscene("meeting Kenton").parts[0].secondsLength);
            Assert.Empty(Engine.errors);
        }
        finally
        {
            // Restored in finally so that a failed assertion does not leave later tests running
            // under the German culture.
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void KeysDriveTheTitleMenus()
    {
        Boot.Start();
        Assert.Equal("NewGame", Selected());

        Program.Press(KeyCode.Return);
        // GameObject.Find skips inactive objects, so the panel is reached through the Title's
        // transform to check that it has been hidden.
        Assert.False(GameObject.Find("Title").transform.FindChild("Canvas/Main Menu Panel").gameObject.activeSelf);
        Assert.Equal("Story", Selected());
        Program.Press(KeyCode.DownArrow);
        Assert.Equal("Easy", Selected());
        Assert.Equal("Enemies have reduced health and less special attacks", GameObject.Find("Difficulty Description").GetComponent<UnityEngine.UI.Text>().text);

        Program.Press(KeyCode.Escape);
        Assert.Equal("NewGame", Selected());
        Assert.True(GameObject.Find("Main Menu Panel").activeSelf);
        // Find returns null for inactive or destroyed objects, so this shows the difficulty panel
        // is no longer active after Escape.
        Assert.Null(GameObject.Find("Difficulty Selection Panel"));
        // Only Accept and Cancel were played, so moving the selection with the arrow key made no
        // sound.
        Assert.Equal(new[] { "Accept", "Cancel" }, Engine.soundsPlayed);

        Program.Press(KeyCode.DownArrow);
        // Two steps down from New Game reach Credits, the third entry on the main menu.
        Program.Press(KeyCode.DownArrow);
        Assert.Equal("Credits", Selected());
        Program.Press(KeyCode.Return);
        // Only the latest log line is checked, and it need only contain the word.
        Assert.Contains("credits", Engine.log[Engine.log.Count - 1]);
    }

    [Fact]
    public void TitleLinksAndQuitDoWhatTheySay()
    {
        Boot.Start();
        GameObject.Find("Website").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        GameObject.Find("Mailing List").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        GameObject.Find("Quit").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        // The log must hold exactly these three entries in click order, so no button writes
        // anything more.
        Assert.Equal(new[] { "Application.OpenURL: http://studio.example", "Application.OpenURL: http://studio.example/joinMailingList.html", "Application.Quit" }, Engine.log);
        Assert.True(Engine.quitRequested);
    }
}
