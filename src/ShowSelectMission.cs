using UnityEngine;

public class ShowSelectMission : MonoBehaviour {

	// Use this for initialization
	public void Start () {
        Interactable interactable = GetComponent<Interactable>();

        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        // The interact button stays hidden until at least one mission has been completed.
        if (globals.lastCompletedMission == 0) {
            interactable.interactButton.SetActive(false);
            interactable.enabled = false;
        }
	}

    //set as a button action instead of bed action, since NPCs use bed interactions
    public void SelectMission() {
        // The name must match a scene in the build settings.
        Application.LoadLevel("mission select");
    }
}
