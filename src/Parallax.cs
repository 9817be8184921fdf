/*
 * Each frame, moves this object from its starting position by the camera position times speed on x
 * and y, with z fixed at 0. With speed 0.5 and the camera at x 10, the object shifts by 5. A speed
 * of 1 moves it with the camera, so it looks fixed on screen.
 */
using UnityEngine;

public class Parallax : MonoBehaviour {
	private Transform cameraTransform;
	private float originalX;
	private float originalY;
	public float speed = 1.0f;

	void Start () {
		cameraTransform = GameObject.Find("Main Camera").transform;
		originalX = transform.position.x;
		originalY = transform.position.y;
	}

	void Update () {
		float moveX = cameraTransform.position.x * speed;
		float moveY = cameraTransform.position.y * speed;
		transform.position = new Vector3 (originalX + moveX, originalY + moveY, 0);
	}
}
