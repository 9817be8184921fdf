using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI component for loading health items and displaying them.
/// </summary>
public class MenuLoadHealPanelData : MonoBehaviour
{
	public GameObject healPanel;
	public GameObject itemCopy;
	public GameObject completeHeal;

	private Scrollbar scrollbar;
	private double healPerMedkit;
	private double pricePerMedkit;
	private GameObject globals;
	private Text completeHealCreditsLabel;

	// Use this for initialization
	void Start()
	{
		// add the listener method
		GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => CreateItems());

		globals = GameObject.Find("Globals");
		var item = GameObject.Find("GlobalData").GetComponent<ItemFactory>().GetItem("Small Medkit");
		// The rates are computed once at start with the same formula MenuDoCompleteHeal charges
		// by, so the label matches the charge.
		pricePerMedkit = (double)item._creditsValue / ((Utility)item)._ammoRemaining;
		healPerMedkit = BuffFactory.GetBuff(item._name).
			_attributesModified.curHitPoints;
		completeHealCreditsLabel = completeHeal.transform.Find("Cost").GetComponent<Text>();
	}

	/// <summary>
	/// Creates the items and displays them in the component.
	/// </summary>
	public void CreateItems()
	{
		// The template must be active while it is cloned. It is hidden again after the loop.
		itemCopy.SetActive(true);

		var manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();

		// destroy any previous items
		var previous = GameObject.FindGameObjectsWithTag("ItemRow");
		// Rows tagged "ItemRow" from an earlier opening are destroyed before the new ones are
		// built.
		foreach(var go in previous)
			Destroy(go);

		var globals = this.globals.GetComponent<Globals>();

		// create new items
		var items = globals.sharedPlayerInfo._items.FindAll(x => x._type == ItemType.Heal);

		// print out how much healing is needed to completely heal all players
		var characters = globals.playerCharacters;
		double creditsNeeded = 0;
		// Credits per hit point, summed over every character's missing hit points.
		double ratio = pricePerMedkit/healPerMedkit;
		foreach(var player in characters)
		{
			int healNeeded = player._attributes.maxHitPoints - player._attributes.curHitPoints;
			creditsNeeded += ratio*healNeeded;
		}
		// This is rounded up the same way the complete heal charges.
		completeHealCreditsLabel.text = Mathf.CeilToInt((float)creditsNeeded).ToString();

		int offset = 0;

		// clear prev navigation
		manager.ClearNavigationGeneration();

		// Each row gets a navigation value of 1 - offset/count. For example, 4 items give 1, 0.75,
		// 0.5 and 0.25.
		foreach(var x in items)
		{
			var newObj = manager.SetupGameObject(itemCopy, offset);

			// set the item referenced by the row
			newObj.GetComponent<ItemReference>().item = x;
			
			// find the text field and change it to the name
			var text = newObj.transform.FindChild("Name").GetComponent<Text>();
			text.text = x._name;
			
			// get the amount of ammo left and display it
			var ammo = newObj.transform.FindChild("Ammo").GetComponent<Text>();
			ammo.text = "Ammo: " + x.GetAmmoRemainingDisplay();
			
			// set the navigation when generated
			manager.SetNavigationGeneration(newObj, 1f-((float)offset/(float)items.Count));
			offset++;

			// The first row and the complete-heal button are linked up and down, so keyboard or
			// pad focus moves between them.
			if(offset == 1)
			{
				var tempNavigation = newObj.GetComponent<Button>().navigation;
				tempNavigation.selectOnUp = completeHeal.GetComponent<Button>();
				newObj.GetComponent<Button>().navigation = tempNavigation;

				// update the complete heal to point to the first element
				tempNavigation = completeHeal.GetComponent<Button>().navigation;
				tempNavigation.selectOnDown = newObj.GetComponent<Button>();
				completeHeal.GetComponent<Button>().navigation = tempNavigation;
			}
		}

		itemCopy.SetActive(false);

		// default selected object is complete heal
		manager.SetObjectAsSelected(completeHeal);
		manager.SetSubmenuSize(itemCopy, items.Count);

		healPanel.SetActive(true);
	}
}
