/*
 * Reads the portal countdown from Globals once at Start: at zero it enables the button and its
 * pulse effects, otherwise it shows the remaining count.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePortalButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

		Globals g = GameObject.Find ("Globals").GetComponent<Globals> ();
		if (g.battlesUntilPortalAvailable == 0) {
			GetComponent<Button> ().interactable = true;
			GetComponent<PulseColor> ().enabled = true;
			GetComponent<PulseSize> ().enabled = true;
		}
		else{
			string battleString = "Battles";
			// Gives "Charging - 1 Battle" and "Charging - 3 Battles".
			if(g.battlesUntilPortalAvailable == 1){
				battleString = "Battle";
			}
			this.transform.FindChild("Text").GetComponent<Text>().text = "Charging - " + g.battlesUntilPortalAvailable + " " + battleString;
		}
	}
}
