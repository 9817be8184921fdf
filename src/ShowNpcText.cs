/*
 * Shows a line of NPC text from NpcTextFactory above this object, but among all objects tagged
 * NpcText only the one nearest the player is shown, and only within rangeToShowText. In Update the
 * first instance to run checks the range for itself and every other instance and marks the nearest
 * as isShowing; instances that run later see isRangeChecked already set and skip the search.
 * LateUpdate clears both flags for the next frame. A ~ in the text becomes a line break, and the
 * label sits on the MapGUI canvas above the object's screen position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

//relies on script execution order to run after all NpcText objects are initialized!
public class ShowNpcText : MonoBehaviour {

    public GameObject npcTextPrefab;
    public int npcTextNumber;
    public bool followPlayer;
    public float rangeToShowText = 1;

    GameObject npcText;

    GameObject player;
    Camera mainCamera;

    float heightOffset;

    /// <summary>
    /// Set by CheckRange, possibly from another instance's Update, so this instance skips the
    /// nearest search this frame.
    /// </summary>
    [HideInInspector]
    public bool isRangeChecked;
    /// <summary>
    /// Set only on the nearest instance each frame and cleared in LateUpdate.
    /// </summary>
    [HideInInspector]
    public bool isShowing;
    [HideInInspector]
    public float rangeToPlayer;
    List<ShowNpcText> allTextInScene;
	
	void Start () {
        //Just to see which ones should be shown from enemies/player entering certain areas
        GameObject[] groups = GameObject.FindGameObjectsWithTag("NpcText");
        // Holds every other tagged object's ShowNpcText, collected once; entries destroyed later
        // compare equal to null and are skipped in Update.
        allTextInScene = new List<ShowNpcText>();
        foreach (GameObject go in groups) {
            if (go == gameObject) {
                continue;
            }
            allTextInScene.Add(go.GetComponent<ShowNpcText>());
        }

        player = GameObject.Find("Player");
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();

        string text = GameObject.Find("GlobalData").GetComponent<NpcTextFactory>().GetText(npcTextNumber);
        text = text.Replace("~", "\n");
        // Whitespace-only text creates no label, so npcText stays null and Update only handles
        // followPlayer.
        if (text.Trim() == string.Empty) {
            return;
        }

        npcText = Instantiate(npcTextPrefab);
        Text npcTextComponent = npcText.transform.FindChild("Text").GetComponent<Text>();
        npcTextComponent.text = text;
        // Lifts the label 30 pixels plus 20 per line break above the object's screen point, so two
        // lines (one break) give 50.
        heightOffset = text.Count(f => f == '\n') * 20 + 30;
        npcText.transform.SetParent(GameObject.Find("MapGUI").transform);
        npcText.transform.position = transform.position;

        // Parenting keeps the world scale, so the local scale is set back to 1 under the canvas.
        npcText.transform.localScale = new Vector3(1, 1, 1);

        if (followPlayer) {
            Vector3 target;
            target.x = player.transform.position.x;
            target.y = player.transform.position.y;
            target.z = -10;
            Utils.LookAt(transform, target);
        }
    }

    /// <summary>
    /// Replaces the shown text with the current NpcTextFactory text for this number; it keeps the
    /// old text if the new one is blank and does nothing if no label was created.
    /// </summary>
    public void ReloadText() {
        string text = GameObject.Find("GlobalData").GetComponent<NpcTextFactory>().GetText(npcTextNumber);
        text = text.Replace("~", "\n");
        if (text.Trim() == string.Empty) {
            return;
        }

        if (npcText == null) {
            return;
        }

        Transform textTransform = npcText.transform.FindChild("Text");
        if (textTransform != null) {
            Text npcTextComponent = textTransform.GetComponent<Text>();
            npcTextComponent.text = text;
        }
    }

    /// <summary>
    /// Records this frame's distance to the player; an object without a label reports 99999, so any
    /// labelled object nearer than that beats it.
    /// </summary>
    public float CheckRange() {
        isRangeChecked = true;

        rangeToPlayer = 99999;
        if (npcText != null) {
            rangeToPlayer = (player.transform.position - transform.position).magnitude;
        }

        return rangeToPlayer;
    }

    // Update is called once per frame
    void Update () {
        if (followPlayer) {
            Vector3 target;
            target.x = player.transform.position.x;
            target.y = player.transform.position.y;
            target.z = -10;
            Utils.LookAt(transform, target);
        }

        if (npcText == null) {
            return;
        }

        if (!isRangeChecked) {
            // Starts with itself as the nearest; the strict less-than keeps the earlier candidate
            // on ties.
            float closestRange = CheckRange();

            ShowNpcText closestShowNpcText = this;

            foreach (ShowNpcText snt in allTextInScene) {
                if (snt == null) {
                    continue;
                }
                float range = snt.CheckRange();
                if (range < closestRange) {
                    closestRange = range;
                    closestShowNpcText = snt;
                }
            }

            closestShowNpcText.isShowing = true;
        }

        // The text follows the object's screen position each frame while it is shown.
        if (isShowing && rangeToPlayer < rangeToShowText) {
            npcText.SetActive(true);

            Vector3 textScreenPos = mainCamera.WorldToScreenPoint(transform.position);
            textScreenPos.y += heightOffset;
            npcText.transform.position = textScreenPos;
        }
        else {
            npcText.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the per-frame flags after every Update has run, so the next frame starts a fresh
    /// nearest search.
    /// </summary>
    void LateUpdate() {
        isRangeChecked = false;
        isShowing = false;
    }
}
