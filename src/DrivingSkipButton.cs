/*
 * Shows or hides a skip prompt on the "Skip Button" object, toggled by this button's click or the
 * Menu key. While the prompt is shown, Accept ends the driving through PlayerFinished(true).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DrivingSkipButton : MonoBehaviour {

	private bool isSkipping;

	// Use this for initialization
	void Start () {
		this.GetComponent<Button>().onClick.AddListener(() => { ToggleSkip(); });
	}
	
	// Update is called once per frame
	void Update () {
		if (InputKeys.Menu()) {
			ToggleSkip ();
		}
		// Accept skips only while the prompt is toggled on.
		if (InputKeys.Accept() && isSkipping) {
			GameObject.Find ("DrivingManager").GetComponent<DrivingManager> ().PlayerFinished (true);
		}
	}

	public void ToggleSkip() {
		isSkipping = !isSkipping;
		SetSkip (isSkipping);
	}

	public void SetSkip(bool isSkip) {
		GameObject skipButtonComponent = GameObject.Find ("Skip Button");
		skipButtonComponent.transform.GetComponentInChildren <Text> ().enabled = isSkip;
		// Needs at least two Image children; only the first two are switched.
		Image[] skipImageComponents = skipButtonComponent.transform.GetComponentsInChildren <Image> ();
		skipImageComponents [0].enabled = isSkip;
		skipImageComponents [1].enabled = isSkip;
		skipButtonComponent.transform.GetComponentInChildren <Button> ().enabled = isSkip;
	}
}
