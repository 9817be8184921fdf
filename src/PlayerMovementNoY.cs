/*
 * Handles side-to-side player movement, with vertical motion handled separately. Input turns the
 * object left or right and moves it along its local up axis. AddMoveY gives short upward boosts
 * that decay, and after StartDescent the object sinks at a falling rate that keeps rising.
 */
using UnityEngine;

public class PlayerMovementNoY : MonoBehaviour {

	public float speed = 0.5f;
	public float fallingRate;

	int ignoreFirstFrames = 4;

	float timeUntilFallingRateIncrease = 5f;

	GameObject mainCameraGO;
	Vector2 lastInput;
	Camera mainCamera;
	Globals globals;
	float movingY;
	bool isDescending;

	// Use this for initialization
	void Start () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		transform.eulerAngles = globals.playerCurrentAngle;
		mainCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
		mainCamera = mainCameraGO.GetComponent<Camera>();
		Vector3 pos = transform.position;
		pos.z = mainCameraGO.transform.position.z;
		mainCameraGO.transform.position = pos;
	}

	public void StartDescent() {
		isDescending = true;
	}

	public void AddMoveY() {
		// Boosts stack. A call from 0 adds 1, and a second quick call from 1 reaches 2. Further
		// calls are then ignored until movingY decays to 1.9 or below.
		if (movingY > 1.9) {
			return;
		}

		if (movingY > 1.7) {
			movingY += 0.5f;
		}
		else {
			movingY += 1;
		}
	}

	public bool IsMoving() {
		return lastInput != Vector2.zero;
	}

	void FixedUpdate() {
		timeUntilFallingRateIncrease -= Time.fixedDeltaTime;
		// The falling rate grows by 5% every 5 seconds of physics time, so 1 becomes 1.05 and then
		// 1.1025. It grows even before descent starts.
		if (timeUntilFallingRateIncrease <= 0) {
			fallingRate *= 1.05f;
			timeUntilFallingRateIncrease = 5;
		}

		Vector3 move = new Vector3();
		if (Input.GetMouseButton(0) && UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == null) {
			move = mainCamera.ScreenToWorldPoint(Input.mousePosition);
			move.z = transform.position.z;
			// Only the horizontal distance to the cursor counts here.
			if (Mathf.Abs(move.x - transform.position.x) > 0.1f)
            {
                lastInput = (move - transform.position).normalized;
                // Atan2(0, x) is 0 or 180 degrees, giving -90 (local up points right) or 90 (local
                // up points left).
                transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(0, lastInput.x) * Mathf.Rad2Deg - 90);
            } else {
				lastInput = Vector2.zero;
			}
		} else {
			lastInput = Vector2.zero;
		}	
		
		if (lastInput == Vector2.zero) {
			float horizontalMove = 0;
			float verticalMove = 0;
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
                float angle = 0;
                if (horizontalMove < 0 && verticalMove > 0)
                {
                    angle = 45;
                }
                if (horizontalMove < 0 && verticalMove == 0)
                {
                    angle = 90;
                }
                if (horizontalMove < 0 && verticalMove < 0)
                {
                    angle = 135;
                }
                if (horizontalMove == 0 && verticalMove < 0)
                {
                    angle = 180;
                }
                if (horizontalMove > 0 && verticalMove < 0)
                {
                    angle = 225;
                }
                if (horizontalMove > 0 && verticalMove == 0)
                {
                    angle = 270;
                }
                if (horizontalMove > 0 && verticalMove > 0)
                {
                    angle = 315;
                }
                transform.eulerAngles = new Vector3(0, 0, angle);
			}
		}

		if (IsMoving()) {
			transform.Translate(0, speed * Time.fixedDeltaTime, 0);
		}

		Vector3 pos = transform.position;
		if (movingY > 0) {
			// The object rises at 5 × movingY units per second while movingY decays by 5 per
			// second. A boost of 1 lasts about 0.2 seconds and lifts the object about 0.5 units.
			pos.y += 5 * Time.fixedDeltaTime * movingY;
			movingY -= 5 * Time.fixedDeltaTime;
		}
		if (isDescending) {
			pos.y -= Time.fixedDeltaTime * fallingRate;
		}
		transform.position = pos;
		Utils.LookAt(transform, new Vector3(0, 5));
	}
}
