/*
 * Pins the object to the world position it had at Awake, and also to that rotation unless
 * allowRotation is set, reapplying them after each frame's updates.
 */
using UnityEngine;

public class StayInPlace : MonoBehaviour {

    public bool allowRotation;
    Vector3 initialPosition;
    Quaternion initialRotation;

	void Awake () {
        initialPosition = transform.position;
        initialRotation = transform.rotation;
	}
	
	void LateUpdate () {
        transform.position = initialPosition;
        if (!allowRotation) {
            transform.rotation = initialRotation;
        }
    }
}
