/*
 * Handles top-down player movement. The camera is centered on the player once in Awake and not
 * moved after that. FixedUpdate turns the object toward mouse or keyboard input and translates it
 * along its local up axis. Update can change speed in one of three modes, in priority order: a
 * timed stop, slowing near a target, or accelerating up to maxSpeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovementNoCameraMove : MonoBehaviour {

	public float speed;
	public float timeBeforeStopping;
	public float maxSpeed;
	public GameObject slowWhenApproaching;
	float initialDistanceToApproachingObject;

	int ignoreFirstFrames = 4;

	bool isSpeedUpdating;
	float initialSpeed;
	GameObject mainCameraGO;
	Vector2 lastInput;
	Camera mainCamera;
	float backgroundTop, backgroundBottom, backgroundLeft, backgroundRight;
	Vector2 halfScreenWorldSize;

	bool isCameraConstraints;

	int framesUntilOkToMove;
	Globals globals;
	float movingY;

	void Awake() {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		transform.eulerAngles = globals.playerCurrentAngle;
		mainCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
		mainCamera = mainCameraGO.GetComponent<Camera>();
		Vector3 pos = transform.position;
		pos.z = mainCameraGO.transform.position.z;
		// Copies the player's x and y to the camera while keeping the camera's own z.
		mainCameraGO.transform.position = pos;
		initialSpeed = speed;
		// If none of these is set, speed stays constant and Update returns at once.
		if (timeBeforeStopping > 0.01f || maxSpeed > 0.01f || slowWhenApproaching != null) {
			isSpeedUpdating = true;
		}
		if (slowWhenApproaching != null) {
			initialDistanceToApproachingObject = Vector2.Distance(transform.position, slowWhenApproaching.transform.position);
		}
	}

	public bool IsMoving() {
		return lastInput != Vector2.zero;
	}

	// Update is called once per frame
	void Update () {
		if (!isSpeedUpdating) {
			return;
		}

		if (timeBeforeStopping > 0.00001f) {
			// Speed falls linearly. With initialSpeed 2 and timeBeforeStopping 4, it drops 0.5 per
			// second and reaches 0 after 4 seconds, which loads the barracks scene.
			speed -= Time.deltaTime / timeBeforeStopping * initialSpeed;
			if (speed <= 0) {
				Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
				globals.LoadScene("camp barracks");
			}
		}
		else if (slowWhenApproaching != null) {
			float currentDistanceToApproachingObject = Vector2.Distance(transform.position, slowWhenApproaching.transform.position);
			// Speed scales with the fraction of the starting distance that remains. For example,
			// 10 units at first and 2.5 now gives 25% of initialSpeed, clamped between 5% and
			// 100%.
			speed = initialSpeed * (currentDistanceToApproachingObject / initialDistanceToApproachingObject);
			if (speed < initialSpeed * 0.05f) {
				speed = initialSpeed * 0.05f;
			}

			if (speed > initialSpeed) {
				speed = initialSpeed;
			}
		}
		else if (IsMoving()) {
			// Acceleration grows with speed: at 0.3 it adds 5 per second, and above 0.5 it adds
			// 10. Once speed passes maxSpeed, speed updating stops for good.
			if (speed > 0.5) {
				speed += Time.deltaTime * 10;
			}
			else if (speed > 0.25) {
				speed += Time.deltaTime * 5;
			}
			else if (speed > 0.1) {
				speed += Time.deltaTime;
			}
			else {
				speed += Time.deltaTime / 10;
			}

			if (speed > maxSpeed) {
				isSpeedUpdating = false;
			}
		}

	}

	void FixedUpdate() {

		Vector3 move = new Vector3();
		// Mouse steering applies only while no UI element is selected. Within 0.1 units of the
		// cursor the player stops.
		if (Input.GetMouseButton(0) && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null) {
			move = mainCamera.ScreenToWorldPoint(Input.mousePosition);
			move.z = transform.position.z;
			if (Vector3.Distance(move, transform.position) > 0.1f) {
				lastInput = (move - transform.position).normalized;
                // Subtracting 90 degrees is needed because the object moves along local +Y, which
                // sits 90 degrees from +X.
                transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(lastInput.y, lastInput.x) * Mathf.Rad2Deg - 90);
            } else {
				lastInput = Vector2.zero;
			}
		} else {
			lastInput = Vector2.zero;
		}	
		
		if (lastInput == Vector2.zero) {
			float horizontalMove = 0;
			float verticalMove = 0;
			// Later checks win, so Down overrides Up and Right overrides Left when both are held.
			if (InputKeys.UpHeld()) {
				verticalMove = 1;
			}
			if (InputKeys.DownHeld()) {
				verticalMove = -1;
			}
			if (InputKeys.LeftHeld()) {
				horizontalMove = -1;
			}
			if (InputKeys.RightHeld()) {
				horizontalMove = 1;
			}

			if (horizontalMove == 0 && verticalMove == 0) {
				lastInput = Vector2.zero;
			}
			else {
				lastInput = new Vector2(horizontalMove, verticalMove).normalized;
                // Angles count counterclockwise from facing up (0 degrees) in 45 degree steps,
                // matching the local-up movement below.
                float angle = 0;
                if (horizontalMove < 0 && verticalMove > 0) {
                    angle = 45;
                }
                if (horizontalMove < 0 && verticalMove == 0) {
                    angle = 90;
                }
                if (horizontalMove < 0 && verticalMove < 0) {
                    angle = 135;
                }
                if (horizontalMove == 0 && verticalMove < 0) {
                    angle = 180;
                }
                if (horizontalMove > 0 && verticalMove < 0) {
                    angle = 225;
                }
                if (horizontalMove > 0 && verticalMove == 0) {
                    angle = 270;
                }
                if (horizontalMove > 0 && verticalMove > 0) {
                    angle = 315;
                }
                transform.eulerAngles = new Vector3(0, 0, angle);
			}
		}

		if (framesUntilOkToMove > 0) {
			framesUntilOkToMove--;
		}

		if (IsMoving()) {
			// Direction comes only from the rotation, and lastInput only decides whether the
			// object moves.
			transform.Translate(0, speed * Time.fixedDeltaTime, 0);
		}
	}
}
