/*
 * Pulses the Image's alpha between roughly 0.5 and its starting alpha, at 0.5 per second, while
 * isActive is set or an ActivateTimer countdown is running; when the countdown ends, Stop zeroes
 * the alpha.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Image))]
public class FlashingImage : MonoBehaviour {
	private Image image;
	private float maxAlpha;
	private bool isIncreasing;
	public bool isActive = true;
	private float timer;

	private void Awake() {
		image = gameObject.GetComponent<Image>();
		// The alpha set in the editor becomes the pulse's upper bound.
		maxAlpha = image.color.a;
	}

	private void Update () {
		// Nothing happens once the image is inactive and no countdown remains.
		if (!isActive && timer <= 0) { return; }

		if (timer > 0) {
			timer -= Time.deltaTime;
			if (timer <= 0) { Stop(); }
		}

		var currentColor = image.color;
		if (isIncreasing) {
			currentColor.a += Time.deltaTime * .5f;
			if (currentColor.a > maxAlpha) {
				isIncreasing = false;
			}
		} else {
			currentColor.a -= Time.deltaTime * .5f;
			if (currentColor.a < .5f) {
				isIncreasing = true;
			}
		}
		image.color = currentColor;
	}

	public void Stop() {
		var currentColor = image.color;
		currentColor.a = 0;
		image.color = currentColor;
	}

	public void ActivateTimer(float seconds) {
		var currentColor = image.color;
		currentColor.a = maxAlpha;
		image.color = currentColor;
		timer = seconds;
	}
}
