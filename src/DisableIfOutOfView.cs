/*
 * Hides this sprite's renderer whenever its position is outside the orthographic main camera's
 * view rectangle widened by 5 units on x and 6 on y. Start calls Update once, so the first frame
 * is already correct.
 */
using UnityEngine;

public class DisableIfOutOfView : MonoBehaviour {
	Camera gameCamera;
	SpriteRenderer spriteRenderer;

	void Start () {
		gameCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		spriteRenderer = GetComponent<SpriteRenderer> ();
		Update ();
	}

	void Update () {
		Vector2 min = BoundsMin(gameCamera);
		Vector2 max = BoundsMax(gameCamera);
		if (transform.position.x + 5 > min.x && transform.position.x - 5 < max.x &&
		    transform.position.y + 6 > min.y && transform.position.y - 6 < max.y) {
			spriteRenderer.enabled = true;
		} else {
			spriteRenderer.enabled = false;
		}
	}

	/// <summary>
	/// Looks up the camera and renderer again before testing, for callers that need an immediate
	/// refresh.
	/// </summary>
	public void RunUpdate () {
		Start ();
		Update ();
	}
	
	public Vector2 BoundsMin(Camera camera) {
		return (Vector2)camera.transform.position - Extents(gameCamera);
	}	
	public Vector2 BoundsMax(Camera camera) {
		return (Vector2)camera.transform.position + Extents(gameCamera);
	}
	public Vector2 Extents(Camera camera) {
		if( !camera.orthographic ) {
			Debug.LogError("Camera is not orthographic!", camera);
			return new Vector2();
		}
		// The result is a pair of half-extents. An orthographicSize of 5 on a 1920x1080 screen
		// gives (8.89, 5).
		return new Vector2(camera.orthographicSize * Screen.width / Screen.height, camera.orthographicSize);
	}

}
