/*
 * Moves the player sprite from mouse or keyboard input, plays footstep sounds while it walks, and
 * keeps the main camera following it inside the world-space rectangle covered by the Background
 * object's sprites. Update reads input each frame into lastInput and turns the transform to face
 * it; FixedUpdate then steps the player along its local up axis, so facing and movement direction
 * are the same. Start must run first, because it measures the background bounds and the screen's
 * world size that FixedUpdate and EnsureCameraInBounds clamp the camera with. UndoMove pushes the
 * player back and pauses forward motion for a few fixed steps.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerMovement : MonoBehaviour {

    /// <summary>
    /// World units per second along local up; FixedUpdate multiplies it by the fixed time step.
    /// </summary>
    public float speed = 1f;
    public GameObject footstepPrefabCreation;

    private GameObject mainCameraGO;
    /// <summary>
    /// Unit-length direction of the current input, or zero when idle; written in Update and read by
    /// FixedUpdate, LateUpdate and IsMoving.
    /// </summary>
    private Vector2 lastInput;
    private Camera mainCamera;

    /// <summary>
    /// World-space edges of the union of all Background sprite bounds, filled in Start.
    /// </summary>
    private float backgroundTop;
    private float backgroundBottom;
    private float backgroundLeft;
    private float backgroundRight;
    /// <summary>
    /// World point of the top-right screen corner taken with the camera at local (0, 0, -10); its x
    /// and y serve as half the visible width and height when clamping.
    /// </summary>
    private Vector2 halfScreenWorldSize;

    /// <summary>
    /// False when there is no Background object or it has no sprites; then the camera just follows
    /// the player.
    /// </summary>
    private bool isCameraConstraints;
    /// <summary>
    /// Set by UndoMove and counted down in FixedUpdate; forward motion only happens once it is
    /// zero.
    /// </summary>
    int framesUntilOkToMove;

    SoundFactory soundFactory;
    /// <summary>
    /// Seconds between footstep sounds; zero until the SoundFactory is found in Update.
    /// </summary>
    float timeBetweenFootsteps;
    float timeUntilFootstepSound;

    MusicSFXManager sfxManager;
    Globals globals;

    /// <summary>
    /// LateUpdate skips its first four calls, so no footstep logic runs during them.
    /// </summary>
    int ignoreFirstFrames = 4;

    // Use this for initialization
    void Start() {
        globals = GameObject.Find("Globals").GetComponent<Globals>();

        // Restores the facing saved in Globals, for example by SceneTransition before it loads
        // this scene.
        transform.eulerAngles = globals.playerCurrentAngle;

        mainCameraGO = GameObject.FindGameObjectWithTag("MainCamera");
        mainCamera = mainCameraGO.GetComponent<Camera>();

        // Centre the camera on the player while keeping the camera's own depth.
        Vector3 cameraPos = transform.position;
        cameraPos.z = mainCameraGO.transform.position.z;
        mainCameraGO.transform.position = cameraPos;

        isCameraConstraints = true;
        GameObject backgroundGO = GameObject.Find("Background");
        if (backgroundGO == null) {
            isCameraConstraints = false;
        }
        else {
            SpriteRenderer[] backgroundSpriteRenderers = backgroundGO.transform.GetComponentsInChildren<SpriteRenderer>();
            if (backgroundSpriteRenderers.Length == 0) {
                isCameraConstraints = false;
            }

            // Find world bounds of background layer being used
            backgroundTop = -1 * 9999f;
            backgroundBottom = 1 * 9999f;
            backgroundLeft = 1 * 9999f;
            backgroundRight = -1 * 9999f;
            // The inverted sentinels (top -9999, bottom 9999, and so on) are replaced by the first
            // sprite's bounds, and each later sprite can only widen the rectangle; sprites
            // spanning x -10..2 and -3..10 give left -10 and right 10.
            foreach (SpriteRenderer sr in backgroundSpriteRenderers) {
                float left = sr.bounds.min[0];
                float right = sr.bounds.max[0];
                float top = sr.bounds.max[1];
                float bottom = sr.bounds.min[1];
                if (left < backgroundLeft) {
                    backgroundLeft = left;
                }
                if (right > backgroundRight) {
                    backgroundRight = right;
                }
                if (top > backgroundTop) {
                    backgroundTop = top;
                }
                if (bottom < backgroundBottom) {
                    backgroundBottom = bottom;
                }
            }
        }

        //Find half the screen's width in world space with the current camera distance.
        //Ignore camera's scale and just set the z so the screen point math works correctly.
        //In the case of the tilt effect, the camera's transform will have been changed,
        //so reset it temporarily in this computation.
        Vector3 savedLocalPosition = mainCamera.transform.localPosition;
        mainCamera.transform.localPosition = new Vector3(0, 0, -10);
        mainCamera.ResetAspect();

        halfScreenWorldSize = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));

        mainCamera.transform.localPosition = savedLocalPosition;
    }

    // Update is called once per frame
    void Update() {
        if (soundFactory == null) {
            soundFactory = GameObject.Find("GlobalData").GetComponent<SoundFactory>();
            if (soundFactory != null) {
                // The footstep rhythm comes from the class of the first party member, and the
                // first step is timed for half an interval.
                timeBetweenFootsteps = soundFactory.GetTimeBetweenFootsteps(globals.playerCharacters[0]._class);
                timeUntilFootstepSound = timeBetweenFootsteps / 2;
                sfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
            }
        }

            Vector3 mousePos = new Vector3();
        // Mouse steering only counts while no UI element is selected in the EventSystem.
        if (Input.GetMouseButton(0) && EventSystem.current.currentSelectedGameObject == null) {
            mousePos = mainCamera.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = transform.position.z;
            // Inside a 0.1 world unit radius around the player the cursor gives no direction, so
            // the player stands still.
            if (Vector3.Distance(mousePos, transform.position) > 0.1f) {
                lastInput = (mousePos - transform.position).normalized;

                // Atan2 measures from +x; subtracting 90 turns the sprite's local up toward the
                // cursor, so a cursor straight above gives 90 - 90 = 0.
                transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(lastInput.y, lastInput.x) * Mathf.Rad2Deg - 90);
            }
            else {
                lastInput = Vector2.zero;
            }
        }
        else {
            lastInput = Vector2.zero;
        }

        // Mouse input wins: the keys are only read when the mouse gave no direction.
        if (lastInput != Vector2.zero) {
            return;
        }

        float x = 0f;
        float y = 0f;

        // Later checks override earlier ones, so holding up and down gives down, and holding left
        // and right gives right.
        if (InputKeys.UpHeld()) {
            y = 1f;
        }
        if (InputKeys.DownHeld()) {
            y = -1f;
        }
        if (InputKeys.LeftHeld()) {
            x = -1f;
        }
        if (InputKeys.RightHeld()) {
            x = 1f;
        }

        if (x == 0f && y == 0f) {
            lastInput = Vector2.zero;
            return;
        }

        // Diagonals are normalized so they move at the same speed as straight input; (1, 1)
        // becomes about (0.707, 0.707).
        lastInput = new Vector2(x, y).normalized;

        // Z angles turn local up counterclockwise toward the input: up-left is 45, left 90, down
        // 180 and right 270, while straight up keeps 0.
        float angle = 0f;
        if (x < 0f && y > 0f) {
            angle = 45;
        }
        if (x < 0f && y == 0f) {
            angle = 90;
        }
        if (x < 0f && y < 0f) {
            angle = 135;
        }
        if (x == 0f && y < 0f) {
            angle = 180;
        }
        if (x > 0f && y < 0f) {
            angle = 225;
        }
        if (x > 0f && y == 0f) {
            angle = 270;
        }
        if (x > 0f && y > 0f) {
            angle = 315;
        }

        transform.eulerAngles = new Vector3(0, 0, angle);
    }

    void LateUpdate() {
        if (ignoreFirstFrames > 0) {
            ignoreFirstFrames -= 1;
            return;
        }

        // While idle the timer is reset to half an interval, so the first step sounds half an
        // interval after walking starts and later steps come a full interval apart; a 0.4 s
        // spacing gives steps at 0.2, 0.6 and 1.0 s.
        if (lastInput == Vector2.zero) {
            timeUntilFootstepSound = timeBetweenFootsteps / 2;
        }
        else {
            timeUntilFootstepSound -= Time.deltaTime;
        }

        if (timeUntilFootstepSound < 0) {
            sfxManager.PlayFootstep();

            if (footstepPrefabCreation != null) {
                GameObject footstepPrefabCreated = Instantiate(footstepPrefabCreation);
                footstepPrefabCreated.transform.position = transform.position;
            }

            timeUntilFootstepSound = timeBetweenFootsteps;
        }

        footstepPrefabCreation = null;
    }

    /// <summary>
    /// True while Update has a non-zero input direction; FixedUpdate uses it to decide whether to
    /// step.
    /// </summary>
    public bool IsMoving() {
        return lastInput != Vector2.zero;
    }

    /// <summary>
    /// Moves the player back along local up by twice one fixed step's distance and blocks forward
    /// steps; FixedUpdate decrements before testing, so with 3 the next two fixed steps are skipped
    /// and the third one moves again.
    /// </summary>
    public void UndoMove() {
        transform.Translate(0, -2 * speed * Time.fixedDeltaTime, 0);
        framesUntilOkToMove = 3;
    }

    /// <summary>
    /// Steps the player, then places the camera on the player and clamps it to the background.
    /// </summary>
    void FixedUpdate() {
        if (framesUntilOkToMove > 0) {
            framesUntilOkToMove--;
        }

        // After UndoMove the player waits out framesUntilOkToMove before moving on.
        if (IsMoving() && framesUntilOkToMove == 0) {
            // Translate works in local space by default, so the player moves toward the facing set
            // in Update.
            transform.Translate(0, speed * Time.fixedDeltaTime, 0);
        }

        Vector3 cameraPos = transform.position;
        cameraPos.z = mainCameraGO.transform.position.z;

        bool isWithinBackground = true;
        Vector3 backgroundConstrainedCameraPos = cameraPos;

        //Overall camera bounding logic, determined by current background position, size, and camera distance.
        //If background is smaller than the on-screen area, just center that axis.
        if (backgroundRight - backgroundLeft < halfScreenWorldSize.x * 2) {
            backgroundConstrainedCameraPos.x = (backgroundLeft + backgroundRight) * 0.5f;
            isWithinBackground = false;
        }
        else {
            //Left/right constraints
            if (cameraPos.x < backgroundLeft + halfScreenWorldSize.x) {
                backgroundConstrainedCameraPos.x = backgroundLeft + halfScreenWorldSize.x;
                isWithinBackground = false;
            }
            if (cameraPos.x > backgroundRight - halfScreenWorldSize.x) {
                backgroundConstrainedCameraPos.x = backgroundRight - halfScreenWorldSize.x;
                isWithinBackground = false;
            }
        }

        if (backgroundTop - backgroundBottom < halfScreenWorldSize.y * 2) {
            backgroundConstrainedCameraPos.y = (backgroundTop + backgroundBottom) * 0.5f;
            isWithinBackground = false;
        }
        else {
            //Up/down constraints
            if (cameraPos.y > backgroundTop - halfScreenWorldSize.y) {
                backgroundConstrainedCameraPos.y = backgroundTop - halfScreenWorldSize.y;
                isWithinBackground = false;
            }
            if (cameraPos.y < backgroundBottom + halfScreenWorldSize.y) {
                backgroundConstrainedCameraPos.y = backgroundBottom + halfScreenWorldSize.y;
                isWithinBackground = false;
            }
        }

        // Without background constraints the camera follows the player freely; otherwise the
        // clamped position is used, which equals the follow position when nothing was clamped.
        if (isWithinBackground || !isCameraConstraints) {
            mainCameraGO.transform.position = cameraPos;
        }
        else {
            mainCameraGO.transform.position = backgroundConstrainedCameraPos;
        }

        // Clamps again on the position just written; without constraints it returns at once.
        EnsureCameraInBounds();
    }

    /// <summary>
    /// Applies the same per-axis clamp to the camera's current position without re-centring it on
    /// the player, and does nothing when there is no background to clamp to.
    /// </summary>
    public void EnsureCameraInBounds() {
        if (!isCameraConstraints) {
            return;
        }

        Vector3 cameraPos = mainCamera.transform.position;
        Vector3 backgroundConstrainedCameraPos = mainCamera.transform.position;
        //try to keep the camera in bounds of the background
        if (backgroundRight - backgroundLeft < halfScreenWorldSize.x * 2) {
            backgroundConstrainedCameraPos.x = (backgroundLeft + backgroundRight) * 0.5f;
        }
        else {
            //left/right constraints
            if (cameraPos.x < backgroundLeft + halfScreenWorldSize.x) {
                backgroundConstrainedCameraPos.x = backgroundLeft + halfScreenWorldSize.x;
            }
            if (cameraPos.x > backgroundRight - halfScreenWorldSize.x) {
                backgroundConstrainedCameraPos.x = backgroundRight - halfScreenWorldSize.x;
            }
        }
        if (backgroundTop - backgroundBottom < halfScreenWorldSize.y * 2) {
            backgroundConstrainedCameraPos.y = (backgroundTop + backgroundBottom) * 0.5f;
        }
        else {
            //up/down constraints
            if (cameraPos.y > backgroundTop - halfScreenWorldSize.y) {
                backgroundConstrainedCameraPos.y = backgroundTop - halfScreenWorldSize.y;
            }
            if (cameraPos.y < backgroundBottom + halfScreenWorldSize.y) {
                backgroundConstrainedCameraPos.y = backgroundBottom + halfScreenWorldSize.y;
            }
        }

        mainCamera.transform.position = backgroundConstrainedCameraPos;
    }
}
