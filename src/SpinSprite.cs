/*
 * Rotates the object about z by speed degrees every fixed step, either continuously or, when
 * timePulsing is set, in bursts of timePulsing seconds separated by pauses of timeBetweenPulse
 * seconds.
 */
using UnityEngine;

public class SpinSprite : MonoBehaviour {

    public float speed;
    public float timeBetweenPulse;
    public float timePulsing;

    private float pulseTime;
    private bool isWaitingForNextPulse;
    private bool isPulsing;

    void Start() {
        // Pulsing starts in the waiting phase, so the first spin comes after one timeBetweenPulse.
        if (timePulsing > 0.01f) {
            isPulsing = true;
            pulseTime = timeBetweenPulse;
            isWaitingForNextPulse = true;
        }
    }

	void FixedUpdate () {
        if (isPulsing) {
            pulseTime -= Time.fixedDeltaTime;

            if (!isWaitingForNextPulse) { 
                transform.Rotate(0, 0, speed);
            }

            if (pulseTime <= 0) {
                if (isWaitingForNextPulse) {
                    pulseTime = timePulsing;
                }
                else {
                    pulseTime = timeBetweenPulse;
                }
                isWaitingForNextPulse = !isWaitingForNextPulse;
            }
        }
        else {
            transform.Rotate(0, 0, speed);
        }


	}
}
