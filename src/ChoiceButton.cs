/*
 * Handles a click on one option of an open choice. Movement resumes, the choice and this button's
 * label go to ChoiceFactory, any returned treasure is shown at the player, every choice button is
 * removed, and AutomaticTransitions decides what follows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ChoiceButton : MonoBehaviour {
    [HideInInspector]
    public string choiceId;
    public GameObject treasureWindowPrefab;
    private ChoiceFactory choiceFactory;

    private void Start() {
        GetComponent<Button>().onClick.AddListener(() => { MakeChoice(); });
        choiceFactory = GameObject.Find("GlobalData").GetComponent<ChoiceFactory>();
    }

    private void MakeChoice() {
        GameObject.Find("Globals").GetComponent<Globals>().ResumeMovementInCurrentScene();
        List<string> treasure = choiceFactory.ChoiceMade(choiceId, transform.FindChild("Text").GetComponent<Text>().text);
        if (treasure != null && treasure.Count > 0) {
            GameObject newTreasure = Instantiate(treasureWindowPrefab);
            TreasureWindow treasureWindow = newTreasure.GetComponent<TreasureWindow>();
            treasureWindow.text = string.Join("\n", treasure.ToArray());
            treasureWindow.worldPosition = GameObject.Find("Player").transform.position;
        }
        // This button is destroyed too; Destroy takes effect at the end of the frame, so the
        // transition call below still runs.
        GameObject[] choiceButtons = GameObject.FindGameObjectsWithTag("ChoiceButton");
        foreach (GameObject choiceButton in choiceButtons) {
            Destroy(choiceButton.gameObject);
        }

        GameObject.Find("GlobalData").GetComponent<AutomaticTransitions>().TransitionAfterChoice(choiceId);
    }
}
