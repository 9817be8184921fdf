/*
 * Serves as a one-use trigger that starts the cutscene named cutsceneName by spawning a
 * CutsceneManager from a prefab. At Start it removes itself if Globals already lists that cutscene
 * as played.
 */
using System;
using UnityEngine;

public class CutsceneButton : MonoBehaviour {
	public GameObject cutsceneManagerPrefab;
	public string cutsceneName;

	private Globals globals;
	private bool isDestroyed;

	void Start () {
		globals = GameObject.Find("Globals").GetComponent<Globals> ();
		
		isDestroyed = false;
		if (globals.cutscenesPlayed.Contains (cutsceneName)) {
			Destroy (gameObject);
			isDestroyed = true;
		}
	}

	public void Activate () {
		if (isDestroyed) {
			return;
		}
		
		Destroy (gameObject);
		isDestroyed = true;

		// Only one manager clone is spawned at a time. The button is consumed even when an
		// existing clone blocks the spawn.
		if (GameObject.Find ("CutsceneManager(Clone)") == null) {
			GameObject cutSceneManager = Instantiate (cutsceneManagerPrefab) as GameObject;
			cutSceneManager.GetComponent<CutsceneManager> ().Init (cutsceneName, false);
		}
	}
}
