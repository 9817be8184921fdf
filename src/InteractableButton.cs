/*
 * Provides the screen-space prompt for an Interactable. In Awake it registers with its parent
 * Interactable, and in Start it moves under "MapGUI" or "DrivingUI" so it is drawn with the UI
 * while still keeping a reference to its world object. Interactable calls SetPosition on every
 * in-range frame. A click or the accept key runs Interact, which calls each interaction component
 * found on that object.
 */
using UnityEngine;

public class InteractableButton : MonoBehaviour {
	private Camera mainCamera;
	[HideInInspector]
	public Interactable parentObj;
	
	void Awake () {
		mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
		// The parent has to be read here, before Start reparents the button under the GUI.
		Interactable parent = transform.parent.GetComponent<Interactable> ();
		parent.interactButton = gameObject;
		parentObj = parent;
	}
	
	void Start () {
		GameObject mapGui = GameObject.Find ("MapGUI");
		if (mapGui == null) {
			mapGui = GameObject.Find("DrivingUI");
		}
		transform.SetParent (mapGui.transform);
		GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => { Interact (); });
	}
	
	public void SetPosition () {
		Vector3 pos = mainCamera.WorldToScreenPoint (parentObj.transform.position);
		// The offset is in screen pixels, so it stays 40 pixels regardless of camera zoom.
		pos.y += 40;
		transform.position = pos;
		// Rotation and scale are reset so the button stays upright and at unit scale under its GUI
		// parent.
		transform.rotation = new Quaternion ();
		transform.localScale = new Vector3 (1, 1, 1);
	}
	
	void Update () {
		// Once reparented, the button no longer goes away with its world object, so it removes
		// itself when that object is gone.
		if (parentObj == null) {
			Destroy (gameObject);
		}
		// Update does not run on inactive objects, so only a button currently shown in range
		// reacts to the key.
		if (InputKeys.Accept ()) {
			Interact ();
		}
	}

	/// <summary>
	/// Each component is handled on its own, so an object with several of them triggers all of them
	/// in one press. A treasure, switch or door that has already been used is skipped.
	/// </summary>
	void Interact () {
		if (parentObj == null) {
			return;
		}

		Treasure treasure = parentObj.GetComponent<Treasure> ();
		if (treasure != null && !treasure.isOpen) {
			treasure.Open ();
		}

		PuzzleSwitch puzzleSwitch = parentObj.GetComponent<PuzzleSwitch> ();
		if (puzzleSwitch != null && !puzzleSwitch.isOn) {
			puzzleSwitch.Activate (false);
		}

		CutsceneButton cutsceneButton = parentObj.GetComponent<CutsceneButton> ();
		if (cutsceneButton != null) {
			cutsceneButton.Activate ();
		}
		
		LoadSceneButton loadSceneButton = parentObj.GetComponent<LoadSceneButton> ();
		if (loadSceneButton != null) {
			loadSceneButton.Activate ();
		}

		HackableDoor hackableDoor = parentObj.GetComponent<HackableDoor> ();
		if (hackableDoor != null && !hackableDoor.isOpen) {
			hackableDoor.Activate();
		}

		ShowSelectMission showSelectMission = parentObj.GetComponent<ShowSelectMission> ();
		if (showSelectMission != null) {
			showSelectMission.SelectMission ();
		}
	}
}
