/*
 * Wires its button so a click ends the cutscene on the manager found by its clone name.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndCutsceneButton : MonoBehaviour
{
	void Awake ()
	{
		GetComponent<Button> ().onClick.AddListener (() => EndCutscene ());
	}

	void EndCutscene ()
	{
		GameObject.Find ("CutsceneManager(Clone)").GetComponent<CutsceneManager> ().EndCutscene ();
	}
}
