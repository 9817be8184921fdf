/*
 * Drives one cutscene object for one part. SetData, called by CutsceneManager right after adding
 * the component, either fixes a heading from an angle or names objects to face and to walk to.
 * Update then moves the object each frame at the given speed. Pausing the manager freezes it, and
 * LateUpdate runs the sprite animation only while speed is non-zero.
 */
using UnityEngine;

public class CutsceneMovement : MonoBehaviour {
	
	private float speed;
	private float angleDirection;
	private float angleDirectionRad;

	private CutsceneManager manager;

	private Transform turnToCutsceneObject;
	private Transform moveToCutsceneObject;
	private int turnToId;

	private SpriteAnimation spriteAnimation;

	private void Start() {
		spriteAnimation = GetComponent<SpriteAnimation>();
		if (spriteAnimation == null) {
			spriteAnimation = gameObject.AddComponent<SpriteAnimation>();
		}
	}
	
	public void SetData (CutsceneMovementData data) {
		turnToCutsceneObject = null;
		moveToCutsceneObject = null;
		manager = GameObject.Find ("CutsceneManager(Clone)").GetComponent<CutsceneManager>();
		speed = data.speed; 
		// A move target is looked up only when a turn target is given.
		if (data.turnToId > 0) {
			// Kept so Update can find a turn target that appears later.
			turnToId = data.turnToId;
			CutsceneObjectId [] cutsceneObjects = GameObject.Find ("Cutscene").GetComponentsInChildren<CutsceneObjectId>();
			foreach (CutsceneObjectId coId in cutsceneObjects) {
				if (coId.cutsceneObjectId == data.turnToId) {
					turnToCutsceneObject = coId.transform;
				}
				if (coId.cutsceneObjectId == data.moveToId) {
					moveToCutsceneObject = coId.transform;
				}
			}
		} else {
			// The heading sets a z rotation of angle - 90; for example, 90 degrees means moving up
			// with no rotation.
			turnToId = 0;
			angleDirection = data.angleDirection;
			angleDirectionRad = Mathf.Deg2Rad * angleDirection;
			transform.localEulerAngles = new Vector3(0, 0, angleDirection - 90f);
		}
	}

	// Update is called once per frame
	void Update () {

		if (manager != null && manager.isPaused) {
			return;
		}

		// A turn target missing at SetData time is searched for again every frame until it
		// appears.
		if (turnToId > 0 && turnToCutsceneObject == null) {
			CutsceneObjectId [] cutsceneObjects = GameObject.Find ("Cutscene").GetComponentsInChildren<CutsceneObjectId>();
			foreach (CutsceneObjectId coId in cutsceneObjects) {
				if (coId.cutsceneObjectId == turnToId) {
					turnToCutsceneObject = coId.transform;
				}
			}
		}
		if (turnToCutsceneObject != null) {
			Vector3 lookAtPosition;
			lookAtPosition.x = turnToCutsceneObject.transform.position.x;
			lookAtPosition.y = turnToCutsceneObject.transform.position.y;
			lookAtPosition.z = -10f;
			Utils.LookAt(transform, lookAtPosition);
		}

		// MoveTowards stops at the target without overshooting. With no move target, the object
		// drifts along angleDirectionRad, which stays 0 (the +x direction) on a component set up
		// with a turn target.
		if (moveToCutsceneObject != null) {
			transform.position = Vector2.MoveTowards(new Vector2(transform.position.x, transform.position.y), moveToCutsceneObject.position, Time.deltaTime * speed);
		} else {
			transform.position += Vector3.right * Mathf.Cos (angleDirectionRad) * Time.deltaTime * speed;
			transform.position += Vector3.up * Mathf.Sin (angleDirectionRad) * Time.deltaTime * speed;
		}
	}

		

	private void LateUpdate() {
		if (manager != null && manager.isPaused) {
			return;
		}

		// Speed 0 keeps the animation paused, as for a turn-only entry.
		if (speed == 0) {
			spriteAnimation.PauseAnimation(true);
		} else {
			spriteAnimation.UnpauseAnimation();
		}
	}
}
