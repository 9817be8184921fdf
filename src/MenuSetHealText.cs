using UnityEngine;
using UnityEngine.UI;

public class MenuSetHealText : MonoBehaviour
{
	private Text text;
	private MenuManager manager;

	// Use this for initialization
	void Start ()
	{
		text = GetComponent<Text>();
		manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// if the derived item is null, set to empty
		if(manager.itemSelected == null)
		{
			// This is empty while nothing is picked, including after the last use removes the
			// item.
			text.text = string.Empty;
		}
		else
		{
			// This runs every frame, so the uses count follows each heal. An example is "Small
			// Medkit: 3 uses".
			text.text = manager.itemSelected._name
				+ ": " + manager.itemSelected.GetAmmoRemainingDisplay() + " uses";
		}
	}
}
