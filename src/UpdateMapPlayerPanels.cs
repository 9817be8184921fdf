/*
 * Shows the panels for players two to four only while the party in Globals has that many members,
 * checked once in Start and then every frame.
 */
using UnityEngine;

public class UpdateMapPlayerPanels : MonoBehaviour {

    public GameObject player2Panel;
    public GameObject player3Panel;
    public GameObject player4Panel;

    Globals globals;

    void Start() {
        globals = GameObject.Find("Globals").GetComponent<Globals>();
        Update();
    }

	void Update () {
        // Each panel needs a party count above its index, so three members show panels 2 and 3 and
        // hide panel 4.
        if (globals.playerCharacters.Count > 1) {
            player2Panel.SetActive(true);
        }
        else {
            player2Panel.SetActive(false);
        }
        if (globals.playerCharacters.Count > 2) {
            player3Panel.SetActive(true);
        }
        else {
            player3Panel.SetActive(false);
        }
        if (globals.playerCharacters.Count > 3) {
            player4Panel.SetActive(true);
        }
        else {
            player4Panel.SetActive(false);
        }
    }
}
