/*
 * Keeps a UI panel listing the incomplete bounties of the current mission, one "name -
 * killed/total" line each. It hides the background image and label when there are none and sizes
 * the panel to the line count every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class UpdateBountiesUI : MonoBehaviour {

    Globals globals;
    Text text;
    ParticleSystem particles;
    Camera _camera;
    Image image;
    Text label;
    RectTransform rectTransform;

	void Start () {
        globals = GameObject.Find("Globals").GetComponent<Globals>();

        image = gameObject.GetComponent<Image>();

        text = transform.FindChild("Bounties").GetComponent<Text>();
        label = transform.FindChild("Label").GetComponent<Text>();
        rectTransform = gameObject.GetComponent<RectTransform>();

        _camera = GameObject.Find("Main Camera").GetComponent<Camera>();

        // Runs once right away so the panel is correct before its first Update.
        Update();
	}

    void Update() {
        string bountiesText = GetBountiesText();
        text.text = bountiesText;

        if (bountiesText == string.Empty) {
            image.enabled = false;
            label.enabled = false;
        }
        else {
            image.enabled = true;
            label.enabled = true;
        }

        int height = GetWindowSize(bountiesText);

        rectTransform.anchoredPosition = new Vector2(0, -height * 0.5f);
        rectTransform.sizeDelta = new Vector2(200, height);
    }

    private string GetBountiesText() {
        string text = string.Empty;
        foreach (Bounty bounty in globals.sharedPlayerInfo._bounties) {
            if (bounty._mission == globals.currentMission && !bounty._isComplete) {
                // The newline goes only between entries, never before the first one.
                if (text != string.Empty) {
                    text += "\n";
                }
                text += bounty._enemyToKillName + " - " + bounty._numKilled + "/" + bounty._totalToKill;
            }
        }
        return text;
    }

    private int GetWindowSize(string bountiesText) {
        // Uses 52 pixels for the first line plus 20 per line break, so three bounties (two breaks)
        // give 92; an empty list still gives 52.
        int size = 52; //default for one item
        size += bountiesText.Count(x => x == '\n') * 20;
        return size;
    }
}
