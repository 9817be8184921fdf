/*
 * Wires its button to toggle pause on the running cutscene manager, then flips the parent's Text
 * child between Pause and Unpause.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseCutsceneButton : MonoBehaviour
{
	void Awake ()
	{
		GetComponent<Button> ().onClick.AddListener (() => PauseCutscene ());
	}

	void PauseCutscene ()
	{
		GameObject.Find ("CutsceneManager(Clone)").GetComponent<CutsceneManager> ().PauseCutscene ();
		Text text = GetComponent<Button> ().transform.parent.FindChild ("Text").GetComponent<Text> ();
		if (text.text == "Pause") {
			text.text = "Unpause";
		} else {
			text.text = "Pause";
		}
	}
}
