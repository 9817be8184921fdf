/*
 * Builds the shop's list of item rows when its button is clicked. CreateItems records the chosen
 * slot on the shared MenuManager and removes earlier rows. It gathers items: when buying, each
 * name the shop offers is built through ItemFactory, and when selling, the party's items are
 * copied. It narrows them by weapon, armor or utility filters and, when equipping, to what the
 * selected character can use in that slot. It then clones a hidden template row per item, links
 * their navigation, selects the first and resizes the submenu. Start must have run first, since it
 * caches the manager, globals and factory.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Linq;

public class MenuLoadShopItemsList : MonoBehaviour
{
	public GameObject shopItemCopy;
	public Color buttonPressedColor;
	public ItemSlot itemSlotSelected;
	public MenuWeaponTypeSelected weaponTypeSelected;
	public MenuUtilityTypeSelected utilityTypeSelected;
	public MenuArmorTypeSelected armorTypeSelected;
	public bool equippingCharacter;
	public int itemSlotIndexSelected;
	private MenuManager manager;
	private Globals globals;
	private ItemFactory factory;
	
	// Use this for initialization
	void Start ()
	{
		manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		factory = GameObject.Find("GlobalData").GetComponent<ItemFactory>();
		
		this.GetComponent<Button>().onClick.AddListener(() => { this.CreateItems(); });
	}
	
	public void CreateItems()
	{
		//Note that this is in a shop
		manager.playerSlotIndexSelected = itemSlotIndexSelected;
		manager.shopItemSlotSelected = itemSlotSelected;
		manager.isInShop = true;
		
		//Delete all previous item slots
		GameObject[] prevSlots = GameObject.FindGameObjectsWithTag("ItemRow");
		
		// Earlier rows, from this or any other list, are found by the ItemRow tag; Destroy is
		// deferred to the end of the frame, so they remain in the scene while the new rows are
		// made.
		foreach(GameObject slot in prevSlots)
		{
			Destroy(slot);
		}
		
		//Reset button highlights
		GameObject.Find("Shop Weapon Button").GetComponent<Image>().color = Color.white;
		GameObject.Find("Shop Utility Button").GetComponent<Image>().color = Color.white;
		GameObject.Find("Shop Arms Button").GetComponent<Image>().color = Color.white;
		GameObject.Find("Shop Body Button").GetComponent<Image>().color = Color.white;
		GameObject.Find("Shop Legs Button").GetComponent<Image>().color = Color.white;

		//Get a list of potential items
		List<Item> items = new List<Item>();
		
		if(manager.isBuying)
		{
			List<string> itemsAvailable = globals.shopOptionsAvailable;
			
			foreach(string itemName in itemsAvailable)
			{
				items.Add(factory.GetItem(itemName));
			}
		}
		else
		{
			// Copied so the filtered list is separate from the party's stored item list.
			items = new List<Item>(globals.sharedPlayerInfo._items);
		}
		
		//Based on the item, get all relevant items
		if(weaponTypeSelected != MenuWeaponTypeSelected.None || itemSlotSelected == ItemSlot.Weapon)
		{
			// The slot filter must run first, because the casts below assume every remaining item
			// is a Weapon. A weapon is kept if its damage split has any positive share of the
			// chosen type, so a mixed weapon shows under several types.
			items = items.FindAll(x => x._slot == ItemSlot.Weapon);
			
			if(weaponTypeSelected == MenuWeaponTypeSelected.Ballistic)
			{
				items = items.FindAll(x => ((Weapon)x)._percentOfDamage.ballistic > 0);
			}
			
			if(weaponTypeSelected == MenuWeaponTypeSelected.Thermal)
			{
				items = items.FindAll(x => ((Weapon)x)._percentOfDamage.thermal > 0);
			}
			
			if(weaponTypeSelected == MenuWeaponTypeSelected.Chemical)
			{
				items = items.FindAll(x => ((Weapon)x)._percentOfDamage.chemical > 0);
			}
			
			if(weaponTypeSelected == MenuWeaponTypeSelected.Nuclear)
			{
				items = items.FindAll(x => ((Weapon)x)._percentOfDamage.nuclear > 0);
			}
		}
		
		// The weapon, armor and utility blocks run one after another, so when more than one
		// applies their results intersect; for example, a Weapon slot with a utility type also set
		// leaves no items.
		if(armorTypeSelected != MenuArmorTypeSelected.None
		   || itemSlotSelected == ItemSlot.Arms
		   || itemSlotSelected == ItemSlot.Body
		   || itemSlotSelected == ItemSlot.Legs)
		{
			// An armor type spans all three armor slots; with no type, only items of the selected
			// slot are kept.
			if(armorTypeSelected != MenuArmorTypeSelected.None)
			{
				items = items.FindAll(x => x._slot == ItemSlot.Arms
				                      || x._slot == ItemSlot.Body
				                      || x._slot == ItemSlot.Legs);
			}
			else
			{
				if(itemSlotSelected == ItemSlot.Arms)
				{
					items = items.FindAll(x => x._slot == ItemSlot.Arms);
				}
				if(itemSlotSelected == ItemSlot.Body)
				{
					items = items.FindAll(x => x._slot == ItemSlot.Body);
				}
				if(itemSlotSelected == ItemSlot.Legs)
				{
					items = items.FindAll(x => x._slot == ItemSlot.Legs);
				}
			}
			
			if(armorTypeSelected == MenuArmorTypeSelected.Nanofiber)
			{
				items = items.FindAll(x => ((Armor)x)._type == ItemType.Nanofiber);
			}
			
			if(armorTypeSelected == MenuArmorTypeSelected.Exoskeleton)
			{
				items = items.FindAll(x => ((Armor)x)._type == ItemType.Exoskeleton);
			}
			
			if(armorTypeSelected == MenuArmorTypeSelected.Plated)
			{
				items = items.FindAll(x => ((Armor)x)._type == ItemType.Plated);
			}
			
			if(armorTypeSelected == MenuArmorTypeSelected.Mech)
			{
				items = items.FindAll(x => ((Armor)x)._type == ItemType.Mech);
			}
			
			if(armorTypeSelected == MenuArmorTypeSelected.Shield)
			{
				items = items.FindAll(x => ((Armor)x)._type == ItemType.Shield);
			}
		}
		
		if(utilityTypeSelected != MenuUtilityTypeSelected.None
		   || itemSlotSelected == ItemSlot.Utility)
		{
			items = items.FindAll(x => x._slot == ItemSlot.Utility);
			
			if(utilityTypeSelected == MenuUtilityTypeSelected.Offensive)
			{
				// Offensive keeps utilities that do not target allies, while Defensive excludes
				// Heal items, so heals only appear under Heal.
				items = items.FindAll(x => !((Utility)x)._targetsAlly);
			}
			
			if(utilityTypeSelected == MenuUtilityTypeSelected.Defensive)
			{
				items = items.FindAll(x => ((Utility)x)._targetsAlly && x._type != ItemType.Heal);
			}
			
			if(utilityTypeSelected == MenuUtilityTypeSelected.Heal)
			{
				items = items.FindAll(x => x._type == ItemType.Heal);
			}
		}
		
		//See if it's applicable.
		if(equippingCharacter)
		{
			PlayerCharacter pc = globals.playerCharacters[manager.playerIndexSelected];
			ItemSlot slot = pc.TranslateIndexToItemSlot(itemSlotIndexSelected);
			
			// Narrows to the slot the character's index maps to and to items the character's class
			// can equip.
			items = items.FindAll(x => x._slot == slot && x.IsEquippableBy(pc._class));
		}

		//Activate copy object
		shopItemCopy.SetActive(true);

		// Starts a fresh up/down navigation chain before the new rows are linked in order.
		manager.ClearNavigationGeneration();

		//Create new slots
		int count = 0;
		
		foreach (Item item in items)
		{
			// The template is active while cloning so the clones start active; count gives each
			// clone its position offset, 0 for the first row.
			GameObject dupeSlot = manager.SetupGameObject(shopItemCopy, count);
			dupeSlot.GetComponent<ItemReference>().item = item;

			dupeSlot.transform.FindChild("Name").GetComponent<Text>().text = item._name;
			dupeSlot.transform.FindChild("Cost").GetComponent<Text>().text = item._creditsValue.ToString();
			
			// Only the first row is selected, so focus lands at the top of the list.
			if(count == 0)
			{
				manager.SetObjectAsSelected(dupeSlot);
			}
			
			count++;
			
			manager.SetNavigationGeneration(dupeSlot);
		}
		
		//Deactivate copy object
		shopItemCopy.SetActive(false);

		//Change shop display title
		string shopTitle = manager.isBuying ? "Buy" : "Sell";
		GameObject.Find("Shop Title").GetComponent<Text>().text = shopTitle;
		
		//Set buttons
		GameObject.Find("Shop " + itemSlotSelected.ToString() + " Button").GetComponent<Image>().color = buttonPressedColor;
		
		// Uses items.Count, which equals the number of rows just created.
		manager.SetSubmenuSize(shopItemCopy, items.Count);
	}
}
