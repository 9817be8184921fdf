/*
 * Serves as a one-use trigger that loads sceneName through Globals. It records "data-" plus the
 * scene name in the played-cutscenes set, and at Start it removes itself if that entry is already
 * there.
 */
using System;
using UnityEngine;

public class LoadSceneButton : MonoBehaviour {
	public string sceneName;
	
	private Globals globals;
	private bool isDestroyed;

	void Start () {
		globals = GameObject.Find("Globals").GetComponent<Globals> ();

		isDestroyed = false;
		if (globals.cutscenesPlayed.Contains ("data-" + sceneName)) {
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
		
		globals.cutscenesPlayed.Add ("data-" + sceneName);
		globals.LoadScene (sceneName);
	}
}
