/*
 * Runs the mission select screen. Awake parses the mission text asset into id, name and
 * description entries. Start selects the first unfinished mission from 2 to 10 and hides later
 * ones. Update moves the selection between numbered mission buttons and the exit button, and
 * switches between the mission list and the selected-mission panel. Buttons are found by object
 * names equal to their mission ids, and all selection changes go through objectToBeSelected.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectMissionManager : MonoBehaviour {

	/// <summary>
	/// This is the mission shown in the details panel and the one launched by StartMission.
	/// </summary>
	int missionId;

	public TextAsset missionTextAsset;
	public GameObject missionList;
	public GameObject missionSelected;
	public AudioClip acceptSound;
	public AudioClip cancelSound;

	EventSystem eventSystem;
	MusicSFXManager musicSfxManager;
	List<MissionDetails> missionDetails;
	Text descriptionTextObj;
	Text nameTextObject;

	GameObject objectToBeSelected;

	void Awake() {
		eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
		LoadMissionText();
	}

	// Use this for initialization
	void Start () {
		Transform detailsTransform = GameObject.Find("Mission Details").transform;
		descriptionTextObj = detailsTransform.FindChild("Description").GetComponent<Text>();
		nameTextObject = detailsTransform.FindChild("Name").GetComponent<Text>();

		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		GameObject globalData = GameObject.Find("GlobalData");
		musicSfxManager = globalData.GetComponent<MusicSFXManager>();


		for (int i = 2; i <= 10; i++) {
			GameObject missionObj = GameObject.Find(i.ToString());
			if (missionObj == null) {
				continue;
			}
			if (globals.completedMissions.Contains(i)) {
				missionObj.SetActive(false);
			}
			else {
				SetMissionId(i);
				SetObjectAsSelected(missionObj);
				// For example, if mission 3 is the first unfinished one, buttons 5 to 9 are
				// deactivated. If the first unfinished mission is from 5 to 8, only button 9 is
				// hidden.
				if (missionId < 5) {
					for (int j = 5; j <= 9; j++) {
						GameObject.Find(j.ToString()).SetActive(false);
					}
				}
				else if (missionId < 9) {
					for (int j = 9; j <= 9; j++) {
						GameObject.Find(j.ToString()).SetActive(false);
					}
				}
				break;
			}
		}
	}

	void Update() {
		// This is set again every frame while non-null, so the last requested object stays
		// selected.
		if (objectToBeSelected != null) {
			eventSystem.SetSelectedGameObject(objectToBeSelected);
		}

		if (InputKeys.Up() && missionList.activeSelf) {
			GameObject current = eventSystem.currentSelectedGameObject;
			// Up from the exit button goes to the highest-numbered active mission button.
			if (current.name == "Exit Mission Select") {
				SetObjectAsSelected(GetLastMissionObject());
				return;
			}

			int newMissionId;
			if (int.TryParse(current.name, out newMissionId)) {
				// Tries one id below and then two ids below. GameObject.Find skips inactive
				// objects, so hidden buttons are stepped over. If neither is found, selection
				// moves to the exit button.
				newMissionId--;
				GameObject go = GameObject.Find(newMissionId.ToString());
				if (go != null) {
					SetObjectAsSelected(go);
					return;
				}
				newMissionId--;
				go = GameObject.Find(newMissionId.ToString());
				if (go != null) {
					SetObjectAsSelected(go);
					return;
				}
				SetObjectAsSelected(GameObject.Find("Exit Mission Select"));
			}
		}
		if (InputKeys.Down() && missionList.activeSelf) {
			GameObject current = eventSystem.currentSelectedGameObject;
			if (current.name == "Exit Mission Select") {
				SetObjectAsSelected(GetFirstMissionObject());
				return;
			}

			int newMissionId;
			if (int.TryParse(current.name, out newMissionId)) {
				newMissionId++;
				GameObject go = GameObject.Find(newMissionId.ToString());
				if (go != null) {
					SetObjectAsSelected(go);
					return;
				}
				newMissionId++;
				go = GameObject.Find(newMissionId.ToString());
				if (go != null) {
					SetObjectAsSelected(go);
					return;
				}
				SetObjectAsSelected(GameObject.Find("Exit Mission Select"));
			}
		}

		// A left click counts as Accept and toggles between the list and the details view. Accept
		// on the details view returns to the list.
		if (InputKeys.Accept()
			|| Input.GetMouseButtonDown(0)) {
			musicSfxManager.PlaySound(acceptSound);
			if (missionSelected.activeSelf) {
				BackToMissionSelect();
			}
			else {
				missionSelected.SetActive(true);
				missionList.SetActive(false);
				SetObjectAsSelected(GameObject.Find("Head Out"));
			}
		}
		if (InputKeys.Cancel()
			|| Input.GetMouseButtonDown(1)) {
			missionList.SetActive(true);
			// BackToMissionSelect plays the cancel sound itself.
			if (missionSelected.activeSelf) {
				BackToMissionSelect();
			}
			else {
				musicSfxManager.PlaySound(cancelSound);
				// From the list, Cancel runs the exit button's own click handler.
				GameObject.Find("Exit Mission Select").GetComponent<Button>().onClick.Invoke();
			}
		}
	}

	void LoadMissionText() {
		missionDetails = new List<MissionDetails>();
		List<string> separators = new List<string> { "\n" };
		string[] missionDetailsFull = missionTextAsset.text.Split(separators.ToArray(), System.StringSplitOptions.None);
		for (int i = 0; i < missionDetailsFull.Length; i++) {
			// Removes carriage returns so files with CRLF line endings parse the same way.
			missionDetailsFull[i] = missionDetailsFull[i].Replace("\r", string.Empty);
			if (string.IsNullOrEmpty(missionDetailsFull[i])) {
				continue;
			}
			MissionDetails details = new MissionDetails();
			// Ids come from the line index, blank lines included. For example, "Name~Text" on the
			// third line is mission 3 even if the second line is empty.
			details.missionId = i + 1;
			details.missionName = missionDetailsFull[i].Split('~')[0];
			// This drops the name and the '~' after it. A line without '~' makes this throw,
			// because the removal runs past the end of the string.
			details.details = missionDetailsFull[i].Remove(0, details.missionName.Length + 1);
			missionDetails.Add(details);
		}
	}

	public void SetMissionId(int selectedMissionId) {
		this.missionId = selectedMissionId;
		MissionDetails details = missionDetails.FirstOrDefault(x => x.missionId == missionId);
		// An unknown id leaves the panel text unchanged, but missionId is still stored.
		if (details == null) {
			return;
		}
		descriptionTextObj.text = details.details;
		this.nameTextObject.text = details.missionName;
	}

	public string GetMissionName(int missionId) {
		MissionDetails details = missionDetails.FirstOrDefault(x => x.missionId == missionId);
		if (details != null) {
			return details.missionName;
		}
		else {
			return string.Empty;
		}
	}

	public void SetObjectAsSelected(GameObject go) {
		objectToBeSelected = go;
	}

	void BackToMissionSelect() {
		musicSfxManager.PlaySound(cancelSound);
		missionList.SetActive(true);
		missionSelected.SetActive(false);
		SetObjectAsSelected(GetFirstMissionObject());
	}

	GameObject GetFirstMissionObject() {
		// Scans ids 1 to 9 for the first active button and returns null when none is active.
		for (int i = 1; i <= 9; i++) {
			GameObject go = GameObject.Find(i.ToString());
			if (go != null) {
				return go;
			}
		}
		return null;
	}

	GameObject GetLastMissionObject() {
		// This is the same scan, run from 9 down to 1.
		for (int i = 9; i > 0; i--) {
			GameObject go = GameObject.Find(i.ToString());
			if (go != null) {
				return go;
			}
		}
		return null;
	}

	public void ExitMenu() {
		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		globals.LoadScene("camp command center");
	}

	public void StartMission() {
		Globals globalScript = GameObject.Find("Globals").GetComponent<Globals>();
		globalScript.StartMission(missionId);
	}
}
