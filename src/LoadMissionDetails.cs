/*
 * A mission button that takes its label from the manager's mission list and removes itself if that
 * mission is completed. While it is selected, it keeps sending its id to the manager's details
 * panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoadMissionDetails : MonoBehaviour {

	public int missionId;

	SelectMissionManager manager;
	EventSystem eventSystem;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find("SelectMissionManager").GetComponent<SelectMissionManager>();
		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		eventSystem = globals.GetComponent<EventSystem>();
		// This works in Start because the manager parses its mission text in Awake, which runs
		// first.
		GetComponentInChildren<Text>().text = manager.GetMissionName(missionId);
		if (globals.completedMissions.Contains(missionId)) {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (eventSystem.currentSelectedGameObject == gameObject) {
			SetInfo();
		}
	}

	public void SetInfo() {
		manager.SetMissionId(missionId);
	}
}
