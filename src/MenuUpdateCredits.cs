using UnityEngine;
using UnityEngine.UI;

public class MenuUpdateCredits : MonoBehaviour
{
	Credits credits;
	Text label;

	// Use this for initialization
	void Start ()
	{
		credits = GameObject.Find("Globals").GetComponent<Globals>().sharedPlayerInfo._credits;
		label = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Read every frame, so changes to the amount show without any event.
		label.text = credits._amount.ToString();
	}
}
