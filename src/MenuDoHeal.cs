using UnityEngine;

/// <summary>
/// UI that allows a player to heal a player.
/// </summary>
public class MenuDoHeal : MonoBehaviour
{
	/// <summary>
	/// This is the index into Globals.playerCharacters that this button heals.
	/// </summary>
	public int characterIndex;

	// Use this for initialization
	void Start()
	{
		// add the listener method
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => DoHeal());
	}

	/// <summary>
	/// Does the heal.
	/// </summary>
	public void DoHeal()
	{
		var manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();

		// if there is no item selected, return
		if(manager.itemSelected == null)
			return;

		// if we are not in the heal options, return
		if(manager.menuOptionSelected != MenuOptionSelected.Heal)
			return;

		// get references to the item and player
		var item = manager.itemSelected as Utility;

		// only Utilities can be healed! (silly)
		if(item == null)
			return;

		// The amount healed comes from the buff registered under the item's name.
		var heal = BuffFactory.GetBuff(item._name);
		var player = GameObject.Find("Globals").GetComponent<Globals>().playerCharacters[characterIndex];
		var attr = player._attributes;

		// if the player is at max health, don't bother healing them
		if(attr.curHitPoints == attr.maxHitPoints)
			return;

		// heal the player
		attr.curHitPoints += heal._attributesModified.curHitPoints;
		// The overflow is clamped, so a heal never goes above max hit points.
		if(attr.curHitPoints > attr.maxHitPoints)
			attr.curHitPoints = attr.maxHitPoints;
		
		// play the used item sfx
		GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound(item._soundWhenFired);
		
		// lower the ammo of the item by 1
		item._ammoRemaining--;
		
		// if there is no more ammo, remove it from the inventory
		if(item._ammoRemaining <= 0)
		{
			// A spent item leaves the inventory, and clearing the selection makes later clicks
			// return early.
			GameObject.Find("Globals").GetComponent<Globals>().sharedPlayerInfo._items.Remove(item);
			GameObject.Find("MenuManager").GetComponent<MenuManager>().itemSelected = null;
		}
	}
}
