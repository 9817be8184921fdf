/*
 * Starts a named cutscene when the player stays in this trigger, gated on an optional recorded
 * choice. On first firing it destroys itself, then creates a cutscene manager only if the cutscene
 * has not played and no manager exists.
 */
using UnityEngine;

public class CutsceneTransition : MonoBehaviour
{
	public string cutsceneName;
	public GameObject cutsceneManagerPrefab;
	/// <summary>
	/// Destroy only takes effect after the current frame, so this flag stops later trigger
	/// callbacks in the same frame from firing again.
	/// </summary>
	private bool isDestroyed = false;
	public string choiceIdRequired;
	
	private Globals globals;
	GameObject player;
	
	void Start ()
	{
		player = GameObject.Find ("Player");
		globals = GameObject.Find("Globals").GetComponent<Globals>();
	}
	
	void OnTriggerStay2D (Collider2D otherCollider)
	{
		if (isDestroyed) {
			return;
		}
		if (otherCollider.gameObject == player) {
			/// CHECK GLOBAL FIRST!!!
			if (!string.IsNullOrEmpty(choiceIdRequired) &&
			    !globals.alreadyMadeChoices.Contains(choiceIdRequired)) {
				return;
			}
			
			// this destroys the (visible part) of the trigger.
			Destroy (this.gameObject);
			isDestroyed = true;
			
			if (GameObject.Find ("Globals").GetComponent<Globals> ().cutscenesPlayed.Contains (cutsceneName)) {
				return;
			} else if (GameObject.Find ("CutsceneManager(Clone)") == null) {
				GameObject temp = Instantiate(cutsceneManagerPrefab) as GameObject;
				temp.GetComponent<CutsceneManager>().Init(cutsceneName, false);
			}
		}
	}
}
