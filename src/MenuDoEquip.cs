using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI component for equipping a player with an item.
/// </summary>
public class MenuDoEquip : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// if the button is clicked, proceed to equip the player with the item
		GetComponent<Button>().onClick.AddListener(() => Equip());
	}

	/// <summary>
	/// Equips the player.
	/// </summary>
	private void Equip()
	{
		// get references to the manager and player
		var manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		var item = GetComponent<ItemReference>().item;
		var globals = GameObject.Find("Globals").GetComponent<Globals>();
		// The player index and slot index were stored by LoadItemsForSlot when the submenu opened.
		var player = globals.playerCharacters[manager.playerIndexSelected];

		// if we are buying, check to see if we can afford it
		if(manager.menuOptionSelected == MenuOptionSelected.ShopFor)
		{
			// When the player can't afford the item, the method returns before equipping and
			// nothing changes.
			if(globals.sharedPlayerInfo._credits._amount < item._creditsValue)
				return;

			var sfx = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
			// Paying comes before equipping, so a bought item goes straight onto the character.
			globals.sharedPlayerInfo._credits.Buy(item, sfx);

		}

		// equip the item on the player
		player.EquipItem(item, manager.playerSlotIndexSelected);

		// hide the popup window and reselect the original object
		var panel = GameObject.Find("Submenu Panel").transform.FindChild("Equip");
		// This closes the submenu and returns focus to the slot button saved earlier.
		panel.gameObject.SetActive(false);
		manager.SetObjectAsSelected(manager.prevSelectedObject);
	}
}
