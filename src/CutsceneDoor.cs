/*
 * Opens a door once cutsceneToOpen appears in the global played-cutscenes set. Opening swaps to
 * the open sprite, can disable the collider and changes the sorting order. A silent open snaps
 * straight to angleWhenOpened, while an audible one rotates there over timeToOpen seconds, driven
 * from Update. If an object named "Cutscene" exists at Start, Update never opens the door itself,
 * so only calls to OpenDoor or Toggle open it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CutsceneDoor : MonoBehaviour {
	public string cutsceneToOpen;
	public AudioClip doorToggleSound;
	public Sprite doorOpen;
	public Sprite doorClosed;
	public float angleWhenOpened;
	public float timeToOpen;
	public bool turnOffColliderWhenOpen;
	public int orderInLayerWhenOpen;
	public bool isOpen = false;
	[HideInInspector]
	public bool isCutscene;

	private Globals globals;
	private bool isOpening = false;
	private float speedToTurn;
	
	void Start () {
		if (GameObject.Find ("Cutscene") != null) {
			isCutscene = true;
		}
		gameObject.GetComponent<SpriteRenderer> ().sprite = doorClosed;
		globals = GameObject.Find("Globals").GetComponent<Globals> ();
	}
	
	public void Update () {
		if (isOpening) {
			// timeToOpen is used up as a countdown, so the timed turn can play in full only once.
			timeToOpen -= Time.deltaTime;
			transform.Rotate (0, 0, speedToTurn * Time.deltaTime);
			
			if (timeToOpen <= 0) {
				isOpening = false;
			}
		}
		
		if (isCutscene || isOpen) {
			return;
		}
		
		// This check repeats every frame until the door opens, and the isOpen check above then
		// stops it.
		if (globals.cutscenesPlayed.Contains(cutsceneToOpen)) {
			OpenDoor (true);
		}
	}
	
	public void OpenDoor (bool silent = false) {
		if (!silent && doorToggleSound != null) {
			GameObject.Find ("GlobalData").GetComponent<MusicSFXManager>().PlaySound(doorToggleSound);
		}

		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer> ();
		spriteRenderer.sprite = doorOpen;
		if (turnOffColliderWhenOpen) {
			GetComponent<BoxCollider2D> ().enabled = false;
		}
		isOpen = true;
		spriteRenderer.sortingOrder = orderInLayerWhenOpen;
		
		if (!silent) {
			isOpening = true;
			// The result is in degrees per second. Turning from z 0 to an angleWhenOpened of 90
			// with a timeToOpen of 0.5 gives 180 degrees per second.
			speedToTurn = (angleWhenOpened - transform.eulerAngles.z) / timeToOpen;
		} else {
			transform.eulerAngles = new Vector3 (0, 0, angleWhenOpened);
		}
	}

	public void Toggle (bool silent) {
		OpenDoor (silent);
	}
}
