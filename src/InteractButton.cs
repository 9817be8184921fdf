/*
 * Opens a nearby treasure or turns on a nearby puzzle switch, triggered by a UI button click or
 * the accept key. It searches colliders within 0.5 units of the player.
 */
using System;
using UnityEngine;

public class InteractButton : MonoBehaviour {
	private GameObject player;

	void Start () {
		player = GameObject.Find("Player");
		GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => { Interact (); });
	}
	
	void Update () {
		if (InputKeys.Accept ()) {
			Interact ();
		}
	}

	public void Interact () {
		Collider2D[] colliders = Physics2D.OverlapCircleAll (player.transform.position, 0.5f);
		// Objects are matched by a substring of their name. The first closed treasure or off
		// switch in the returned order is used, and the loop stops there, so one press affects one
		// object.
		foreach (Collider2D collider in colliders) {
			if (collider.name.Contains ("Treasure")) {
				Treasure treasure = collider.GetComponent<Treasure>();
				if (!treasure.isOpen) {
					treasure.Open ();
					break;
				} 
			}
			
			if (collider.name.Contains ("Puzzle Switch")) {
				PuzzleSwitch puzzleSwitch = collider.GetComponent<PuzzleSwitch>();
				if (!puzzleSwitch.isOn) {
					collider.GetComponent<PuzzleSwitch>().Activate (false);
					break;
				} 
			}
		}
	}
}
