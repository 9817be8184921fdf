/*
 * Maps the name of a finished battle, driving section, cutscene or choice to what plays next by
 * comparing it against fixed string literals. Each public TransitionAfter method is a chain of
 * independent if statements, so a name with no match leaves the game where it is. Each match ends
 * in one of four private helpers. LoadCutscene spawns a cutscene manager, LoadBattle records the
 * battle name in Globals and adds the battle scene, LoadScene records spawn and scene data in
 * Globals and replaces the scene, and EndMission marks the current mission done before returning
 * to camp. Globals is looked up in Start, so transitions that touch it need Start to have run
 * first.
 */
using System.Linq;
using UnityEngine;

public class AutomaticTransitions : MonoBehaviour {
    /// <summary>
    /// Prefab that must carry a CutsceneManager; a new copy is made for each cutscene started here.
    /// </summary>
    public GameObject cutsceneManagerPrefab;
    private Globals globals;
    private void Start() {
        globals = GameObject.Find("Globals").GetComponent<Globals>();
    }

    /// <summary>
    /// Battle names must match exactly. For example, "Army Merc Cutscene" leads to the "Meeting
    /// Spur" cutscene, whose end starts the "After Meeting Spur" battle, which in turn comes back
    /// here to play the cutscene of the same name.
    /// </summary>
    public void TransitionAfterBattle(string battleName) {
        if (battleName == "forest ambush boss") {
            LoadCutscene("forest ambush after");
        }
        if (battleName == "securibot first boss") {
            LoadCutscene("beat the bandit");
        }
        if (battleName == "bandit leader boss") {
            LoadCutscene("energy collection");
        }
        if (battleName == "Army Merc Cutscene") {
            LoadCutscene("Meeting Spur");
        }
        if (battleName == "After Meeting Spur") {
            LoadCutscene("After Meeting Spur");
        }
        if (battleName == "After Meeting Haylee") {
            LoadCutscene("After Meeting Haylee");
        }
        if (battleName == "Battle Camp Boss") {
            LoadCutscene("Spur Defeated");
        }
        if (battleName == "battle camp group fight") {
            LoadCutscene("Battle Camp Fight");
        }
        if (battleName == "Tyse house") {
            LoadCutscene("Defend Tyse Aftermath");
        }
        if (battleName == "Goliath Brain boss") {
            LoadCutscene("Goliath Activated");
        }
        if (battleName == "Goliath Bandit boss") {
            LoadCutscene("Goliath Bandits Defeated");
        }
        if (battleName == "Goliath Core boss") {
            LoadCutscene("Goliath Core Initializing");
        }
    }

    /// <summary>
    /// Only the intro drive leads to a cutscene; the numbered drives load their map scene with the
    /// default spawn id of -1.
    /// </summary>
    public void TransitionAfterDriving(string drivingSceneName) {
        if (drivingSceneName == "driving mission intro") {
            LoadCutscene("camp transition");
        }
        if (drivingSceneName == "driving mission 3") {
            LoadScene("3-clearing");
        }
        if (drivingSceneName == "driving mission 4") {
            LoadScene("4-town-approach");
        }
    }

    public void TransitionAfterCutscene(string cutsceneName) {
        // The black-screen tick is set before any name is checked, so it happens even for names
        // that match nothing.
        globals.SetBlackScreenForTick();
        if (cutsceneName == "intro") {
            LoadScene("outside energy tower");
        }
        // On Story difficulty this case does nothing more. Otherwise the tutorial flag is set
        // before the battle scene is added, so the flag is already in place when that scene loads.
        if (cutsceneName == "battle tutorial" && 
            globals.difficulty != Difficulty.Story) {
            globals.isBattleTutorialScene = true;
            LoadBattle(string.Empty);
        }
        if (cutsceneName == "bandit boss") {
            // Story difficulty skips the battle and goes straight to the cutscene that
            // TransitionAfterBattle would pick after it; "bandit leader boss" leads to "energy
            // collection" there as well.
            if (globals.difficulty == Difficulty.Story) {
                LoadCutscene("energy collection");
            } else {
                LoadBattle("bandit leader boss");
            }
        }
        if (cutsceneName == "meet the team") {
            // Same skip as above: Story goes to "beat the bandit", the cutscene that follows
            // "securibot first boss".
            if (globals.difficulty == Difficulty.Story) {
                LoadCutscene("beat the bandit");
            } else {
                LoadBattle("securibot first boss");
            }
        }
        if (cutsceneName == "energy collection") {
            LoadScene("energy tower 4");
        }
        if (cutsceneName == "forgotten crystal") {
            LoadCutscene("driving intro");
        }
        if (cutsceneName == "driving intro") {
            LoadScene("driving mission intro");
        }
        if (cutsceneName == "camp transition") {
            LoadScene("merc camp");
        }
        if (cutsceneName == "first mission") {
            if (globals.difficulty == Difficulty.Story) {
                LoadScene("camp command center");
            } else {
                LoadScene("characterCreation");
            }
        }
        if (cutsceneName == "forest hideout puzzle init") {
            LoadCutscene("forest hideout puzzle");
        }
        if (cutsceneName == "forest ambush") {
            LoadBattle("forest ambush boss");
        }
        if (cutsceneName == "meeting Kenton") {
            // Loads the level directly rather than through LoadScene, so the spawn id, current
            // scene name and black-screen flag in Globals stay as they were.
            Application.LoadLevel("demoEnd");
        }
        if (cutsceneName == "Ship Fight") {
            LoadBattle("Swamp Boss");
        }
        if (cutsceneName == "Swamp Final") {
            EndMission();
        }
        if (cutsceneName == "Capturing Pillar") {
            LoadBattle("Army Merc Cutscene");
        }
        if (cutsceneName == "Meeting Spur") {
            LoadBattle("After Meeting Spur");
        }
        if (cutsceneName == "Meeting Haylee") {
            LoadBattle("After Meeting Haylee");
        }
        if (cutsceneName == "Leaving") {
            LoadScene("3-pillar dream");
        }
        // Cutscenes can chain: "The Plan" starts "Pillar Attacks", and the end of that one starts
        // "Haylee Runs".
        if (cutsceneName == "The Plan") {
            LoadCutscene("Pillar Attacks");
        }
        if (cutsceneName == "Pillar Attacks") {
            LoadCutscene("Haylee Runs");
        }
        if (cutsceneName == "Spur Defeated") {
            // The second argument picks the player spawn id in the target scene instead of the
            // default -1.
            LoadScene("3-clearing", 9);
        }
        if (cutsceneName == "Pillar End") {
            EndMission();
        }
        if (cutsceneName == "Defend Tyse") {
            LoadBattle("Tyse house");
        }
        if (cutsceneName == "Goliath Brain") {
            LoadBattle("Goliath Brain boss");
        }
        if (cutsceneName == "Goliath Core") {
            LoadBattle("Goliath Core boss");
        }
        if (cutsceneName == "Goliath Activated") {
            LoadCutscene("Goliath Activated 2");
        }
        if (cutsceneName == "Goliath Activated 2") {
            LoadBattle("Goliath Bandit boss");
        }
        if (cutsceneName == "Goliath Defeated") {
            LoadScene("4-town-inn");
        }
        if (cutsceneName == "Goliath Aftermath") {
            EndMission();
        }
        if (cutsceneName == "Ready for Hightown") {
            LoadScene("5-entrance");
        }
        if (cutsceneName == "Hightown Command") {
            LoadScene("5-main", 3);
        }
        if (cutsceneName == "Hightown Escape") {
            EndMission();
        }
    }

    /// <summary>
    /// Called after ChoiceFactory.ChoiceMade in ChoiceButton.MakeChoice, so alreadyMadeChoices is
    /// read as it stands after that call.
    /// </summary>
    public void TransitionAfterChoice(string choiceId) {
        if (choiceId.Contains("battle camp trading")) {
            // Trading choices match by substring. "After Trading" plays once three or more
            // recorded choices contain "battle camp trading", so the third trading choice triggers
            // it, and so would each later one.
            if (globals.alreadyMadeChoices.Count(x => x.Contains("battle camp trading")) >= 3) {
                LoadCutscene("After Trading");
            }
        }
        if (choiceId.Contains("battle camp fight") && globals.alreadyMadeChoices.Contains("battle camp fight")) {
            LoadBattle("battle camp group fight");
        }
        if (choiceId == "swamp forest merc" && globals.alreadyMadeChoices.Contains("swamp forest merc")) {
            LoadCutscene("Lost Man Choice");
        }
        // The caught variant is followed up only when the plain "swamp forest merc" choice is
        // already recorded.
        if (choiceId == "swamp forest merc caught" && globals.alreadyMadeChoices.Contains("swamp forest merc")) {
            LoadCutscene("Creature Choice");
        }
    }

    private void LoadCutscene(string cutsceneName) {
        GameObject cutsceneManagerObject = Instantiate(cutsceneManagerPrefab);
        CutsceneManager cutsceneManager = cutsceneManagerObject.GetComponent<CutsceneManager>();
        cutsceneManager.Init(cutsceneName, false);
    }

    private void LoadBattle(string battleName) {
        // The battle scene is loaded additively, so the current map stays loaded beneath it. The
        // battle name reaches that scene through Globals.cutsceneEnemyRanInto.
        globals.cutsceneEnemyRanInto = battleName;
        Application.LoadLevelAdditive("battle");
    }

    /// <summary>
    /// Globals is updated before LoadLevel, which replaces every loaded scene; -1 is the spawn id
    /// when a caller names none.
    /// </summary>
    private void LoadScene(string sceneName, int playerSpawnId = -1) {
        globals.playerStartSpawnId = playerSpawnId;
        globals.currentSceneName = sceneName;
        globals.isBlackScreenUntilNextScene = true;
        Application.LoadLevel(sceneName);
    }

    /// <summary>
    /// Moves the current mission into the completed list, then sets 999 as the current mission
    /// before returning to "merc camp".
    /// </summary>
    private void EndMission() {
        globals.lastCompletedMission = globals.currentMission;
        globals.completedMissions.Add(globals.lastCompletedMission);
        globals.currentMission = 999;
        LoadScene("merc camp");
    }
}
