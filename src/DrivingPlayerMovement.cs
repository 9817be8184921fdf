/*
 * Drives a top-down truck from player input. Update reads a held mouse button (when no UI element
 * is selected) or the arrow keys and stores a normalized direction in lastInput. FixedUpdate turns
 * that direction into momentum, clamps it, picks a sprite frame, rotates and moves the object, and
 * keeps the camera over it. Other scripts change its state through SetRamp (a timed jump that
 * freezes steering and turns off the ramp colliders), SetSnow (a short slowdown that must be
 * renewed every physics step) and ClearMomentum. Both loops do nothing once the manager reports
 * the player finished.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class DrivingPlayerMovement : MonoBehaviour
{
	/// <summary>
	/// Seconds of jump left; while above zero FixedUpdate skips steering, friction and clamping, so
	/// momentum stays as it was at takeoff.
	/// </summary>
	public float isFlyingForTime;
	public float acceleration;
	public float maxSpeed;
	public float friction;
	public float momentumChangeSpeed;
	/// <summary>
	/// Velocity in world units per second, since FixedUpdate moves by its magnitude times
	/// fixedDeltaTime along its direction.
	/// </summary>
	private Vector2 momentum;
	private Vector2 lastInput;

	private Camera mainCamera;

	public float animationSpeed;
	private float curAnimationFrame;
	private List<Sprite> animationMoving;
	private Sprite spriteStopped;
	private SpriteRenderer spriteRenderer;

	private bool isInSnow;
	private float timeLeftInSnow;

	private MusicSFXManager musicSfxManager;

	private DrivingManager manager;

	private GameObject rampColliders;

	// Use this for initialization
	void Start ()
	{
		GameObject drivingMode = GameObject.Find ("Driving");
		mainCamera = drivingMode.GetComponentInChildren<Camera>();

		Sprite[] temp;
		float tempDelay;

		GameObject globalData = GameObject.Find ("GlobalData");

		globalData.GetComponent<AnimationFactory>().GetSpriteData("drivingTruck", out temp, out tempDelay);
		animationMoving = new List<Sprite>(temp);
		globalData.GetComponent<AnimationFactory>().GetSpriteData("drivingTruckStopped", out temp, out tempDelay);
		spriteStopped = temp[0];

		manager = drivingMode.GetComponentInChildren<DrivingManager>();

		musicSfxManager = globalData.GetComponent<MusicSFXManager>();

		spriteRenderer = GetComponent<SpriteRenderer>();

		rampColliders = GameObject.Find ("RampColliders");

		// Places the camera over the player at z = -10, the same offset FixedUpdate keeps each
		// step.
		Vector3 cameraPosition = transform.position;
		cameraPosition.z = -10f;
		mainCamera.transform.position = cameraPosition;

	}

	void Update() {
		if (manager.IsPlayerFinished) {
			return;
		}

		if (isFlyingForTime > 0f) {
			isFlyingForTime -= Time.deltaTime;
			// Landing removes the PulseSize that SetRamp added and turns the ramp colliders back
			// on.
			if (isFlyingForTime <= 0f) {
				Destroy (gameObject.GetComponent<PulseSize>());
				if (rampColliders != null) {
					rampColliders.SetActive(true);
				}
			}
		}

		if (isInSnow) {
			// SetSnow resets this to 0.1 on every trigger stay, so the snow effect ends about 0.1
			// s after the truck leaves the snow.
			timeLeftInSnow -= Time.deltaTime;
			if (timeLeftInSnow < 0f) {
				isInSnow = false;
			}
		}

		Vector3 mousePosition = new Vector3 ();


		if (Input.GetMouseButton (0) && EventSystem.current.currentSelectedGameObject == null) {
			mousePosition = mainCamera.ScreenToWorldPoint(Input.mousePosition);
			mousePosition.z = transform.position.z;

			// A click within 0.1 units of the truck gives no direction.
			if (Vector3.Distance(mousePosition, transform.position) > 0.1f) {
				lastInput = (mousePosition - transform.position).normalized;
			} else {
				lastInput = Vector2.zero;
			}
		} else {
			lastInput = Vector2.zero;
		}

		// Mouse steering wins; the keyboard is read only when the mouse gives no direction.
		if (lastInput != Vector2.zero) {
			return;
		}

		float horizontalInput = 0f;
		float verticalInput = 0f;
		if (InputKeys.UpHeld()) {
			verticalInput = 1f;
		}
		// Down overrides up and right overrides left when both are held.
		if (InputKeys.DownHeld()) {
			verticalInput = -1f;
		}
		if (InputKeys.LeftHeld()) {
			horizontalInput = -1f;
		}
		if (InputKeys.RightHeld()) {
			horizontalInput = 1f;
		}

		if (horizontalInput == 0f && verticalInput == 0f) {
			lastInput = Vector2.zero;
		} else {
			// Diagonals are normalized, so (1, 1) becomes about (0.707, 0.707) and is no faster
			// than a straight move.
			lastInput = new Vector2 (horizontalInput, verticalInput).normalized;
		}


	}

	public void SetRamp() {
		if (this.isFlyingForTime > 0f) {
			return;
		}

		// Jump time scales with speed: at maxSpeed it lasts 2 s, at half speed 1 s; for 2 s the
		// pulse takes 1 s and grows to size 2.
		isFlyingForTime = momentum.magnitude * 2f / maxSpeed;

		gameObject.AddComponent(typeof(PulseSize));
		PulseSize pulseSize = GetComponent<PulseSize>();
		pulseSize.timeToPulse = isFlyingForTime * 0.5f;
		pulseSize.growthSize = 1f + isFlyingForTime * 0.5f;

		if (rampColliders != null) {
			rampColliders.SetActive(false);
		}
	}

	public void SetSnow() {
		this.isInSnow = true;
		timeLeftInSnow = 0.1f;
	}

	public void ClearMomentum() {
		momentum = Vector2.zero;
	}

	private Vector3 GetEulerAnglesFromVector(Vector2 vector) {
		// Atan2 measures from +x, and subtracting 90 points the local up axis along the vector,
		// matching the Translate along y; for example (1, 0) gives -90 degrees.
		return new Vector3(0f, 0f, Mathf.Atan2(vector.y, vector.x) * Mathf.Rad2Deg - 90f);
	}

	private bool IsMoving() {
		return lastInput != Vector2.zero;
	}

	void FixedUpdate ()
	{
		if (manager.IsPlayerFinished) {
			return;
		}

		if (isFlyingForTime <= 0f) {
			if (IsMoving()) {
				musicSfxManager.PlayLoopingSound("DrivingEngine");
				float accelerationTemp = acceleration;
				if (isInSnow) {
					// Snow cuts acceleration to 40% here and top speed to 60% further down.
					accelerationTemp = 0.4f * acceleration;
				}
				Vector2 addedMomentum = lastInput * accelerationTemp;
				// A component that opposes current momentum is scaled by momentumChangeSpeed, so
				// reversing runs at a different rate than speeding up.
				if ((momentum.x > 0f && addedMomentum.x < 0f) || (momentum.x < 0f && addedMomentum.x > 0f)) {
					addedMomentum.x *= momentumChangeSpeed;
				}
				if ((momentum.y > 0f && addedMomentum.y < 0f) || (momentum.y < 0f && addedMomentum.y > 0f)) {
					addedMomentum.y *= momentumChangeSpeed;
				}
				momentum += addedMomentum;
			} else {
				musicSfxManager.StopLoopingSound();
				// With no input, friction scales momentum each physics step, and components under
				// 0.01 snap to zero so the decay ends.
				momentum.x *= friction;
				momentum.y *= friction;
				if (Mathf.Abs(momentum.x) < 0.01) {
					momentum.x = 0f;
				}
				if (Mathf.Abs(momentum.y) < 0.01) {
					momentum.y = 0f;
				}
			}


			float maxSpeedTemp = maxSpeed;
			if (isInSnow) {
				maxSpeedTemp = 0.6f * maxSpeed;
			}

			if (momentum.magnitude > maxSpeedTemp) {
				// Rescales the vector to the cap and keeps its direction.
				momentum *= maxSpeedTemp / momentum.magnitude;
			}
		}



		// Below speed 1 the truck shows the stopped sprite and does not move, although the small
		// momentum stays.
		if (momentum.magnitude < 1f) {
			spriteRenderer.sprite = spriteStopped;
		} else {
			// Frames advance in proportion to speed, and the counter resets before reaching Count
			// - 1, which keeps the rounded index in range; with 4 frames, index 3 shows only for
			// values above 2.5.
			curAnimationFrame += momentum.magnitude * Time.fixedDeltaTime * animationSpeed;
			if (curAnimationFrame >= animationMoving.Count - 1) {
				curAnimationFrame = 0f;
			}
			spriteRenderer.sprite = animationMoving[Mathf.RoundToInt(curAnimationFrame)];

			transform.eulerAngles = GetEulerAnglesFromVector(momentum);
			// Moves along local up, which the line above has turned toward the momentum.
			transform.Translate(0f, momentum.magnitude * Time.fixedDeltaTime, 0f);
		}
		Vector3 temp = transform.position;
		temp.z = -10f;
		mainCamera.transform.position = temp;
	}
}
