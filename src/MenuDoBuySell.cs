using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MenuDoBuySell : MonoBehaviour
{
	/// <summary>
	/// Set by other code. Selling needs its parent to carry a LoadItemList so the list can be
	/// rebuilt.
	/// </summary>
	[HideInInspector]
	public GameObject callingObject;
	
	// Use this for initialization
	void Start ()
	{
		this.GetComponent<Button>().onClick.AddListener(() => { this.BuySell(); });
	}
	
	void BuySell()
	{
		MenuManager menuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		// The item is read from the confirmation window before that window is cleared below.
		Item item = menuManager.confirmationWindow.GetComponent<ItemReference>().item;
		
		// Returning here changes nothing, and the confirmation window stays open.
		if(item == null || callingObject == null)
		{
			return;
		}
		
		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		MusicSFXManager musicSFXManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
		
		//Buy behavior
		if(menuManager.isBuying)
		{
			// With too few credits, nothing is bought and the window stays open.
			if(globals.sharedPlayerInfo._credits._amount < item._creditsValue)
			{
				return;
			}
			
			//Clear out the confirmation window
			menuManager.ClearConfirmationWindow();
			
			//Buy the thing
			globals.sharedPlayerInfo._credits.Buy(item, musicSFXManager);
			
			//If purchasing via a player, equip it to the player
			if(menuManager.isShopFor)
			{
				// The item goes straight into the chosen player's slot and is not added to the
				// shared item list.
				globals.playerCharacters[menuManager.playerIndexSelected].EquipItem(item, menuManager.playerSlotIndexSelected);
			}
			
			//Otherwise, add it to the player items
			else
			{
				globals.sharedPlayerInfo._items.Add(item);
			}
		}
		
		//Sell behavior
		else
		{
			//Clear out the confirmation window
			menuManager.ClearConfirmationWindow();
			
			//Sell the thing
			globals.sharedPlayerInfo._credits.Sell(item, musicSFXManager);
			
			//Remove it from shared player info
			globals.sharedPlayerInfo._items.Remove(item);
			
			//Repopulate the list, with one less item
			callingObject.transform.parent.GetComponent<LoadItemList>().CreateItems();
		}
	}
}
