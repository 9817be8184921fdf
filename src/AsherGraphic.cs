/*
 * Switches this object's sprite animation between an idle set and a moving set, based on the first
 * party member and whichever movement component is attached. Start reads the shared party list
 * from Globals and loads the idle animation. Update reloads the moving animation when the first
 * member's class changes. On each change in movement state, Update loads the moving or the idle
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class AsherGraphic : MonoBehaviour {
	private List<PlayerCharacter> pcs = new List<PlayerCharacter>();

	private PlayerClass currentClass;

	private Globals globals;
	private SpriteAnimation spriteAnimation;

	private PlayerMovementNoCameraMove playerMovementNoCameraMove;
	private PlayerMovementNoY playerMovementNoY;
	private bool isMoving;
	private bool movingLastFrame;

	// Use this for initialization
	void Start () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		spriteAnimation = GetComponent<SpriteAnimation>();

		playerMovementNoCameraMove = GetComponent<PlayerMovementNoCameraMove>();
		playerMovementNoY = GetComponent<PlayerMovementNoY>();
		
		pcs = globals.playerCharacters;
		// The party list must already hold a character here; Update later compares the first
		// member's class against this stored value.
		currentClass = pcs[0]._class;

		spriteAnimation.Load("AsherIdle");

		isMoving = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(pcs.Count < 1) {
			return;
		}

		if(currentClass != pcs[0]._class) {
			spriteAnimation.Load("Asher");
			currentClass = pcs[0]._class;
		}

		// Either movement component may be absent. When both are present, the second assignment
		// below runs last, so PlayerMovementNoY's value decides.
		if((playerMovementNoCameraMove != null
		   && (isMoving != playerMovementNoCameraMove.IsMoving()))
		   || (playerMovementNoY != null
			&& (isMoving != playerMovementNoY.IsMoving()))
		   ) {
			if(playerMovementNoCameraMove != null) {
				isMoving = playerMovementNoCameraMove.IsMoving();
			}
			if(playerMovementNoY != null) {
				isMoving = playerMovementNoY.IsMoving();
			}

			if(isMoving && !movingLastFrame) {
				spriteAnimation.Load("Asher");
			}

			if(!isMoving) {
				spriteAnimation.Load("AsherIdle");
			}
		}

		movingLastFrame = isMoving;
	}
}
