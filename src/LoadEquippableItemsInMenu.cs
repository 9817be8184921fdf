using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI component for loading items and displaying them.
/// </summary>
public class LoadEquippableItemsInMenu : MonoBehaviour
{
	public GameObject equipMenu;
	public GameObject noItemsToEquipLabel;
	public GameObject itemCopy;
	public GameObject unequip;

	/// <summary>
	/// Loads the equippable items.
	/// </summary>
	/// <param name="slotNumberAndPlayerNumber">Slot number and player number.</param>
	public void LoadItemsForSlot(string slotNumberAndPlayerNumber)
	{
		// get the slot number
		var temp = slotNumberAndPlayerNumber.Split(new char[]{ '~' });
		// The argument has the form "slot~player", both counted from 1. For example, "4~2" means
		// slot 4 of the second character, which becomes player index 1 and slot index 3.
		int slotNumber = System.Convert.ToInt32(temp[0]);
		int playerIndex = System.Convert.ToInt32(temp[1])-1;

		// show both the equip and submenu pieces
		equipMenu.SetActive(true);
		itemCopy.SetActive(true);

		// remove any previous equip buttons
		var equipToRemove = GameObject.FindGameObjectsWithTag("EquipItem");
		// Rows cloned by an earlier call carry the "EquipItem" tag. Destroying them keeps rows
		// from piling up when this menu is opened again.
		foreach(var x in equipToRemove)
			Destroy(x);

		// get a reference to the manager and globals + playercharacter
		var globals = GameObject.Find("Globals").GetComponent<Globals>();
		var manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		var character = globals.playerCharacters[playerIndex];

		// get the slot type being used
		var slotName = character.TranslateIndexToSlot(slotNumber-1);

		// set the player index and slot index
		manager.playerIndexSelected = playerIndex;
		manager.playerSlotIndexSelected = slotNumber-1;

		// set the slot selected for comparing to items that can be equipped
		ItemSlot slotType = ItemSlot.Utility;
		// Slots 1 to 3 are Utility unless the slot name contains "eapon". Slots 4, 5 and 6 are
		// always Arms, Body and Legs.
		if(slotName.Contains("eapon"))
			slotType = ItemSlot.Weapon;
		if(slotNumber == 4)
			slotType = ItemSlot.Arms;
		if(slotNumber == 5)
			slotType = ItemSlot.Body;
		if(slotNumber == 6)
			slotType = ItemSlot.Legs;

		// save the previously selected object so we can return to it
		GameObject slot = null;
		var panelTab = GameObject.Find("Player Panel " + (playerIndex+1));
		// Slots 1 to 3 are found by the child name "Slot N". The others are found by the enum
		// name, such as "Arms".
		if(slotNumber <= 3)
			slot = panelTab.transform.FindChild("Slot " + slotNumber).gameObject;
		else
			slot = panelTab.transform.FindChild("" + slotType).gameObject;
		manager.prevSelectedObject = slot;

		// get a list of items that can be equipped
		var items = new System.Collections.Generic.List<Item>();
		// Equip lists owned items, and ShopFor builds new items from the shop list. Any other
		// option leaves the list empty, so the no-items label shows.
		if(manager.menuOptionSelected == MenuOptionSelected.Equip)
			items = globals.sharedPlayerInfo._items;
		if(manager.menuOptionSelected == MenuOptionSelected.ShopFor)
		{
			var factory = GameObject.Find("GlobalData").GetComponent<ItemFactory>();
			foreach(var x in globals.shopOptionsAvailable)
				items.Add(factory.GetItem(x));
		}

		// Only items the character's class can use and that fit this slot type remain.
		items = items.FindAll(x => x.IsEquippableBy(character._class) && x._slot == slotType);

		// save the first item as the first selected
		bool firstItem = true;
		int itemCount = 0;

		// if we are equipping a slot, add the unequip option first
		// increment the count to include the unequip button
		if(manager.menuOptionSelected == MenuOptionSelected.Equip)
		{
			// reintroduce this obj so that the manager will recognize it
			unequip.SetActive(true);
			// In Equip mode the unequip button takes row 0 and is selected first, so item rows
			// start one row lower.
			itemCount = 1;
			firstItem = false;
			manager.SetObjectAsSelected(unequip);
		}
		else
		{
			// we put this back in the bottom of the parent stack above so it can find
			// the unequip button, we'll remove it here
			unequip.SetActive(false);
		}

		// clear prev navigation
		manager.ClearNavigationGeneration();
		foreach(var item in items)
		{
			// clone a copy of the original and add it to the behind the original
			var newObj = SetupGameObject(itemCopy, itemCount);
			newObj.GetComponent<ItemReference>().item = item;
			newObj.SetActive(true);

			// find the text field and change it to the name
			var text = newObj.transform.FindChild("Text").GetComponent<Text>();
			text.text = item._name;

			// get the amount of ammo left and display it
			var ammo = newObj.transform.FindChild("Ammo").GetComponent<Text>();
			ammo.text = item.GetAmmoRemainingDisplay();

			// if this is selection for shopping, show the cost
			if(manager.menuOptionSelected == MenuOptionSelected.ShopFor)
			{
				// make the text field larger and show the Money and Cost
				var textPanel = newObj.transform.FindChild("Text").gameObject;
				// Widening the left offset to 75 leaves room for the money icon and the cost.
				textPanel.GetComponent<RectTransform>().offsetMin = new Vector2(75, 0);
				newObj.transform.FindChild("Money").GetComponent<Image>().enabled = true;
				var cost = newObj.transform.FindChild("Cost").GetComponent<Text>();
				cost.enabled = true;
				cost.text = item._creditsValue.ToString();
			}

			// save the top equippable object
			if(firstItem)
			{
				// The first item row gets focus only when no unequip button was shown.
				manager.SetObjectAsSelected(newObj);
				firstItem = false;
			}

			// increment the item count
			itemCount++;

			// set the navigation when generated
			manager.SetNavigationGeneration(newObj, 0f);
		}
		if(items.Count == 0)
		{
			noItemsToEquipLabel.SetActive(true);
		}
		else
		{
			noItemsToEquipLabel.SetActive(false);
		}

		// clear the description panel
		itemCopy.GetComponent<LoadEquipDescription>().ClearPanel();

		// resize the panel
		var panelRect = itemCopy.transform.parent.GetComponent<RectTransform>();
		var panelSize = panelRect.sizeDelta;
		// The panel is 40 units tall per row, the unequip row included, and is moved down by half
		// that. For example, 3 rows give a height of 120 at y = -60.
		panelSize.y = 40*itemCount;
		panelRect.sizeDelta = panelSize;

		// move the panel down
		var targetPosition = panelRect.localPosition;
		targetPosition.y = -20*itemCount;
		panelRect.localPosition = targetPosition;

		// resets the scrollbar
		var scrollRect = panelRect.transform.parent.GetComponent<ScrollRect>();
		// A value of 1 scrolls the list back to the top.
		scrollRect.verticalNormalizedPosition = 1f;

		// hide the original boxes
		itemCopy.SetActive(false);
	}

	/// <summary>
	/// Sets up the game object to be accurately displayed in the component.
	/// </summary>
	/// <returns>The game object.</returns>
	/// <param name="obj">The original game object.</param>
	/// <param name="offset">The index of the placement.</param>
	private GameObject SetupGameObject(GameObject obj, int offset)
	{
		// clone a copy of the original and add it to the bottom of the parent stack
		var newObj = GameObject.Instantiate(obj);
		// The tag lets the next call find and destroy this clone.
		newObj.tag = "EquipItem";
		// Passing false keeps the template's local layout instead of its world position.
		newObj.transform.SetParent(obj.transform.parent, false);
		newObj.transform.localScale = obj.transform.localScale;

		// resize the clone to be the correct size
		var rect = newObj.GetComponent<RectTransform>();
		rect.offsetMin = new Vector2(rect.offsetMin.x, rect.offsetMin.y);
		rect.offsetMax = new Vector2(rect.offsetMax.x, rect.offsetMax.y);

		// move the clone to the correct position
		var newPositionY = obj.transform.localPosition;
		// Rows sit 40 units apart. For example, offset 2 is placed 80 below the template.
		newPositionY.y = newPositionY.y - 40*offset;
		newObj.transform.localPosition = newPositionY;
		return newObj;
	}
}
