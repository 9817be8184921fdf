/*
 * Each late update, pauses the object's sprite animation when it has no CutsceneMovement and
 * resumes it otherwise.
 */
using UnityEngine;

public class CutsceneStopAnimationWhenNoMovement : MonoBehaviour {

	private SpriteAnimation spriteAnimation;

	private void Awake() {
		spriteAnimation = GetComponent<SpriteAnimation>();
		// Stays disabled when no cutscene manager exists at Awake.
		if (GameObject.Find("CutsceneManager(Clone)") == null) {
			enabled = false;
		}
		if (spriteAnimation != null) {
			spriteAnimation.enabled = true;
		}
	}

	private void LateUpdate () {
		CutsceneMovement cutsceneMovement = GetComponent<CutsceneMovement> ();
		if (cutsceneMovement == null) {
			if (spriteAnimation != null) {
				spriteAnimation.PauseAnimation (true);
			}
		} else {
			if (spriteAnimation != null) {
				spriteAnimation.UnpauseAnimation ();
			}
		}
	}
}
