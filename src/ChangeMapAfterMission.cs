/*
 * Applies a one-shot set of scene edits once the global last-completed mission equals this
 * component's lastCompletedMission. The edits enable some objects, disable others and give NPCs
 * new text ids, and then the component destroys its own GameObject. On Start, each instance walks
 * every ChangeMapAfterCutscene, ChangeMapAfterMission and ChangeMapAfterNumberOfMissions in the
 * scene in runOrder passes from 0 to 19, so that matching edits land in a fixed order. Update then
 * retries every frame in case the mission value changes later.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeMapAfterMission : MonoBehaviour {
	public int lastCompletedMission;
	public int runOrder;
	public List<GameObject> objectsToEnable = new List<GameObject>();
	public List<GameObject> objectsToDisable = new List<GameObject>();
	public List<GameObject> npcToChangeTextFor = new List<GameObject>();
	public List<int> textIdForNpc = new List<int>();

	private bool isDestroyed = false;
	private Globals globals;

	void Awake () {
		globals = GameObject.Find("Globals").GetComponent<Globals> ();
	}
	
	void Start () {
		ChangeMapAfterCutscene[] cutsceneMaps = GameObject.FindObjectsOfType<ChangeMapAfterCutscene> ();
		ChangeMapAfterMission[] missionMaps = GameObject.FindObjectsOfType<ChangeMapAfterMission> ();
		ChangeMapAfterNumberOfMissions[] numOfMisMaps = GameObject.FindObjectsOfType<ChangeMapAfterNumberOfMissions> ();
		// A runOrder outside 0–19 is never reached by these passes. Components that have already
		// applied their edits return at once through their isDestroyed check.
		for (int i = 0; i < 20; i++) {
			foreach (ChangeMapAfterCutscene map in cutsceneMaps) {
				if (map.runOrder == i) {
					map.ChangeMap ();
				}
			}
			foreach (ChangeMapAfterMission map in missionMaps) {
				if (map.runOrder == i) {
					map.ChangeMap ();
				}
			}
			foreach (ChangeMapAfterNumberOfMissions map in numOfMisMaps) {
				if (map.runOrder == i) {
					map.ChangeMap ();
				}
			}
		}
	}
	
	void Update () {
		ChangeMap ();
	}

	public void ChangeMap () {
		if (isDestroyed) {
			return;
		}

		if (globals.lastCompletedMission != lastCompletedMission) {
			return;
		}

		foreach (GameObject obj in objectsToEnable) {
			if (obj != null) {
				obj.SetActive (true);
			}
		}
		
		foreach (GameObject obj in objectsToDisable) {
			if (obj != null) {
				obj.SetActive (false);
			}
		}

		// textIdForNpc is read at the same index as npcToChangeTextFor, so it needs at least as
		// many entries.
		for (int i = 0; i < npcToChangeTextFor.Count; i++) {
			ShowNpcText showNpcText = npcToChangeTextFor[i].GetComponent<ShowNpcText>();
			if (showNpcText == null) {
				continue;
			}

			showNpcText.npcTextNumber = textIdForNpc[i];
			showNpcText.ReloadText();
		}
		
		// Destroy only takes effect at the end of the frame, so this flag stops later calls in the
		// same frame from applying the edits again.
		isDestroyed = true;
		Destroy (gameObject);
	}
}
