/*
 * Moves its object along its local up axis at speed units per second.
 */
using UnityEngine;

public class MoveObjectForward : MonoBehaviour {
	public float speed;

	void FixedUpdate() {
		transform.Translate(0, speed * Time.fixedDeltaTime, 0);
	}
}
