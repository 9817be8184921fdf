/*
 * Chooses the player's sprite animation from the class of the character named "Asher" in Globals.
 * It loads "Asher" plus the class name while moving and the same name plus "Idle" while still. The
 * class is read once at Start. Update reloads the animation only when the moving state changes, so
 * the current animation is not restarted every frame.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class PlayerGraphic : MonoBehaviour {
	List<PlayerCharacter> pcs = new List<PlayerCharacter>();
	private PlayerClass currentClass;
	private Globals globals;
	private SpriteAnimation spriteAnimation;
	private PlayerMovement playerMovement;
	private PlayerMovementNoY altPlayerMovement;
	private bool isMoving;
	
	void Start () {
		globals = GameObject.Find ("Globals").GetComponent<Globals> ();
		spriteAnimation = GetComponent<SpriteAnimation> ();
		playerMovement = GetComponent<PlayerMovement> ();
		altPlayerMovement = GetComponent<PlayerMovementNoY> ();

		// pcs points to the same list object as Globals, not a copy, so the count check in Update
		// sees the live party.
		pcs = globals.playerCharacters;
		currentClass = pcs.Find(x => x._name == "Asher")._class;
		
		spriteAnimation.Load ("Asher" + currentClass.ToString () + "Idle");
		isMoving = false;
	}

	void Update () {
		if (pcs.Count < 1) {
			return;
		}

		// If both PlayerMovement and PlayerMovementNoY are present, the value from
		// PlayerMovementNoY is set last and wins.
		if ((playerMovement != null && isMoving != playerMovement.IsMoving ()) || 
			(altPlayerMovement != null && isMoving != altPlayerMovement.IsMoving ())) {
			if (playerMovement != null) {
				isMoving = playerMovement.IsMoving ();
			}
			if (altPlayerMovement != null) {
				isMoving = altPlayerMovement.IsMoving ();
			}
			string animationName = "Asher" + currentClass.ToString ();
			if (isMoving) {
				spriteAnimation.Load (animationName);
			} else {
				spriteAnimation.Load (animationName + "Idle");
			}
		}
	}
}
