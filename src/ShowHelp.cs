using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

/// <summary>
/// Shows floating help text above this object while the player is within range. It shows only after
/// the start cutscene has played, and the object is removed after the end cutscene.
/// </summary>
public class ShowHelp : MonoBehaviour {

    public GameObject mapTextPrefab;
    public string cutsceneNameStartDisplay;
    public string cutsceneNameEndDisplay;
    public string textToSay;
    public float rangeToShowText = 3;

    GameObject mapText;

    Globals globals;
    GameObject player;
    Camera mainCamera;

    float heightOffset;

    // Use this for initialization
    void Start () {
        player = GameObject.Find("Player");
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();

        globals = GameObject.Find("Globals").GetComponent<Globals>();

        // "~" in the inspector text stands for a line break.
        textToSay = textToSay.Replace("~", "\n");
        if (textToSay.Trim() == string.Empty) {
            // Nothing to show, so Update has nothing to do.
            enabled = false;
            return;
        }

        mapText = Instantiate(mapTextPrefab);
        Text mapTextComponent = mapText.transform.FindChild("Text").GetComponent<Text>();
        mapTextComponent.text = textToSay;
        // 20 pixels per line break plus 30. Two breaks put the text 70 pixels above the object's
        // screen point.
        heightOffset = textToSay.Count(f => f == '\n') * 20 + 30;
        mapText.transform.SetParent(GameObject.Find("MapGUI").transform);
        mapText.transform.position = transform.position;
    }
    
    // Update is called once per frame
    void Update () {
        if (!globals.cutscenesPlayed.Contains(cutsceneNameStartDisplay)) {
            mapText.SetActive(false);
            return;
        }

        if (globals.cutscenesPlayed.Contains(cutsceneNameEndDisplay)) {
            // Destroy takes effect at the end of the frame, so the rest of Update still runs. The
            // text lives under MapGUI, so it goes too.
            Destroy(gameObject);
            Destroy(mapText);
        }

        if (player == null) {
            return;
        }

        if ((player.transform.position - transform.position).magnitude < rangeToShowText) {
            mapText.SetActive(true);

            Vector3 textScreenPos = mainCamera.WorldToScreenPoint(transform.position);
            textScreenPos.y += heightOffset;
            mapText.transform.position = textScreenPos;
        }
        else {
            mapText.SetActive(false);
        }
    }
}
