/*
 * Keeps the camera from showing past the edges of the map background. Awake measures the combined
 * world bounds of every sprite under the "Background" object, along with the camera's half view
 * size. EnsureCameraInBounds later moves the camera back inside those bounds, or centres it on any
 * axis where the background is smaller than the view. With no "Background" object the clamp does
 * nothing.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
    private bool isBackground;
    private Camera mainCamera;
    private float backgroundTop;
    private float backgroundBottom;
    private float backgroundLeft;
    private float backgroundRight;
    private Vector2 halfScreenWorldSize;

    private void Awake() {
        mainCamera = GetComponent<Camera>();

        // The sentinels start inverted (top below bottom, left to the right of right) so that the
        // first sprite replaces each one. With no sprites they stay, and the clamp then centres on
        // (0, 0) because each axis span is negative.
        backgroundTop = -9999.0f;
        backgroundBottom = 9999.0f ;
        backgroundLeft = 9999.0f;
        backgroundRight = -9999.0f;

        if (GameObject.Find("Background") == null) {
            return;
        }
        isBackground = true;

        SpriteRenderer[] sprites = GameObject.Find("Background").transform.GetComponentsInChildren<SpriteRenderer>();
        backgroundTop = -9999.0f;
        backgroundBottom = 9999.0f ;
        backgroundLeft = 9999.0f;
        backgroundRight = -9999.0f;

        foreach (SpriteRenderer sprite in sprites) {
            float newLeft = sprite.bounds.min[0];
            float newRight = sprite.bounds.max[0];
            float newTop = sprite.bounds.max[1];
            float newBottom = sprite.bounds.min[1];
            if (newLeft < backgroundLeft) {
                backgroundLeft = newLeft;
            }
            if (newRight > backgroundRight) {
                backgroundRight = newRight;
            }
            if (newTop > backgroundTop) {
                backgroundTop = newTop;
            }
            if (newBottom < backgroundBottom) {
                backgroundBottom = newBottom;
            }
        }
        // The top-right screen corner in world units, less the camera's own position, is the half
        // extent of the view; for example, orthographic size 5 at 16:9 gives (8.89, 5).
        halfScreenWorldSize = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0.0f)) - transform.position;
    }

    /// <summary>
    /// Example: a background with x from 0 to 30 and a half width of 8.89 keeps camera x within
    /// 8.89 to 21.11. A background only 10 wide is narrower than 17.78, so x is set to its centre,
    /// 5. The half size used is the one measured in Awake.
    /// </summary>
    public void EnsureCameraInBounds() {
        if (!isBackground) {
            return;
        }
        Vector3 position = transform.position;
        Vector3 newPosition = transform.position;
        if (backgroundRight - backgroundLeft < halfScreenWorldSize.x * 2) {
            newPosition.x = (backgroundLeft + backgroundRight) * 0.5f;
        } else {
            if (position.x < backgroundLeft + halfScreenWorldSize.x) {
                newPosition.x = backgroundLeft + halfScreenWorldSize.x;
            }
            if (position.x > backgroundRight - halfScreenWorldSize.x) {
                newPosition.x = backgroundRight - halfScreenWorldSize.x;
            }
        }
        if (backgroundTop - backgroundBottom < halfScreenWorldSize.y * 2) {
            newPosition.y = (backgroundTop + backgroundBottom) * 0.5f;
        } else {
            if (position.y > backgroundTop - halfScreenWorldSize.y) {
                newPosition.y = backgroundTop - halfScreenWorldSize.y;
            }
            if (position.y < backgroundBottom + halfScreenWorldSize.y) {
                newPosition.y = backgroundBottom + halfScreenWorldSize.y;
            }
        }
        transform.position = newPosition;
    }
}
