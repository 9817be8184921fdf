/*
 * Makes the same one-shot scene edits as the mission-based variant, but fires when the number of
 * completed missions equals numberOfMissions. Start only collects components under the object
 * named "Map", using GetComponentsInChildren with its default of skipping inactive objects. It
 * then runs them in runOrder passes from 0 to 19.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeMapAfterNumberOfMissions : MonoBehaviour {
	public int numberOfMissions;
	public int runOrder;
	public List<GameObject> objectsToEnable = new List<GameObject>();
	public List<GameObject> objectsToDisable = new List<GameObject>();
	public List<GameObject> npcToChangeTextFor = new List<GameObject>();
	public List<int> textIdForNpc = new List<int>();

	private Globals globals;
	private bool isDestroyed = false;

	void Awake () {
		globals = GameObject.Find("Globals").GetComponent<Globals> ();
	}
	
	void Start () {
		GameObject map = GameObject.Find ("Map");
		// With no "Map" object, no ordered pass runs and only this component's own Update can
		// apply its edits.
		if (map == null) {
			return;
		}
		
		ChangeMapAfterCutscene[] cutsceneMaps = map.transform.GetComponentsInChildren<ChangeMapAfterCutscene> ();
		ChangeMapAfterMission[] missionMaps = map.transform.GetComponentsInChildren<ChangeMapAfterMission> ();
		ChangeMapAfterNumberOfMissions[] numOfMisMaps = map.transform.GetComponentsInChildren<ChangeMapAfterNumberOfMissions> ();
		for (int i = 0; i < 20; i++) {
			foreach (ChangeMapAfterCutscene map1 in cutsceneMaps) {
				if (map1.runOrder == i) {
					map1.ChangeMap ();
				}
			}
			foreach (ChangeMapAfterMission map2 in missionMaps) {
				if (map2.runOrder == i) {
					map2.ChangeMap ();
				}
			}
			foreach (ChangeMapAfterNumberOfMissions map3 in numOfMisMaps) {
				if (map3.runOrder == i) {
					map3.ChangeMap ();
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

		// The test is exact equality. With numberOfMissions 3 it fires only on a frame where the
		// count is 3; if the count goes from 2 to 4 between checks, it never fires.
		if (globals.completedMissions.Count != numberOfMissions) {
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
		
		for (int i = 0; i < npcToChangeTextFor.Count; i++) {
			ShowNpcText showNpcText = npcToChangeTextFor[i].GetComponent<ShowNpcText>();
			if (showNpcText == null) {
				continue;
			}
			
			showNpcText.npcTextNumber = textIdForNpc[i];
			showNpcText.ReloadText();
		}

		// The flag guards against a second application before Destroy completes at the end of the
		// frame.
		isDestroyed = true;
		Destroy (gameObject);
	}
}
