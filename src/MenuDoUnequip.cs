using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI component for unequipping an item on a player.
/// </summary>
public class MenuDoUnequip : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// if the button is clicked, proceed to unequip the player with the item
		GetComponent<Button>().onClick.AddListener(() => Unequip());
	}

	/// <summary>
	/// Unequip the player.
	/// </summary>
	private void Unequip()
	{
		// get references to the manager and player
		var manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();

		// disallow unequipping if we are not equipping items
		if(manager.menuOptionSelected != MenuOptionSelected.Equip)
			return;
		
		// The guard above keeps a shop listing from clearing a slot. The slot index is the 0-based
		// one saved by LoadItemsForSlot.
		var globals = GameObject.Find("Globals").GetComponent<Globals>();
		var player = globals.playerCharacters[manager.playerIndexSelected];

		// unequip the option from the player
		player.UnequipItem(manager.playerSlotIndexSelected);

		// hide the popup window and reselect the original object
		var panel = GameObject.Find("Submenu Panel").transform.FindChild("Equip");
		// Focus goes back to the slot button the submenu was opened from.
		panel.gameObject.SetActive(false);
		manager.SetObjectAsSelected(manager.prevSelectedObject);
	}
}
