/*
 * Opens the menu scene additively on a button click or the menu key. Before loading, it stores the
 * player's position and local Euler angles in Globals.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {
	void Start () {
		GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => { ShowMenu (); });
	}

	void Update () {
		if (InputKeys.Menu ()) {
			ShowMenu ();
		}
	}

	public void ShowMenu () {
		Globals globals = GameObject.Find("Globals").GetComponent<Globals> ();
		GameObject player = GameObject.Find ("Player");
		globals.playerCurrentPosition = player.transform.position;
		globals.playerCurrentAngle = player.transform.localEulerAngles;
		Application.LoadLevelAdditive("menu");
	}
}
