/*
 * Shows this object's interact button only while the player is within 2 units. In scenes without
 * "Player", the object named "DrivingPlayer" is used instead. The button is hidden once an
 * attached treasure is open, switch is on or hackable door is open. The button is taken from a
 * child named "InteractableButton" or registered by InteractableButton.Awake.
 */
using UnityEngine;

public class Interactable : MonoBehaviour {
	private GameObject player;
	[HideInInspector]
	public GameObject interactButton;
	private Treasure treasure;
	private PuzzleSwitch puzzleSwitch;
	private HackableDoor hackableDoor;

	void Awake () {
		player = GameObject.Find ("Player");
		if (player == null) {
			player = GameObject.Find("DrivingPlayer");
		}
		Transform button = transform.FindChild ("InteractableButton");
		if (button != null) {
			interactButton = button.gameObject;
		}
		treasure = GetComponent<Treasure> ();
		puzzleSwitch = GetComponent<PuzzleSwitch> ();
		hackableDoor = GetComponent<HackableDoor> ();
	}

	void Update () {
		if (interactButton == null) {
			return;
		}

		if (Vector3.Distance (player.transform.position, transform.position) < 2) {
			interactButton.SetActive (true);
			interactButton.GetComponent<InteractableButton>().SetPosition();
		} else {
			interactButton.SetActive (false);
		}

		// These checks run after the distance test, so a used object keeps its button hidden even
		// when the player is in range.
		if (treasure != null && treasure.isOpen) {
			interactButton.SetActive (false);
		}

		if (puzzleSwitch != null && puzzleSwitch.isOn) {
			interactButton.SetActive (false);
		}

		if (hackableDoor != null && hackableDoor.isOpen) {
			interactButton.SetActive (false);
		}
	}
}
