/*
 * When this object becomes the EventSystem's selected object, fills a description panel. The panel
 * compares the item on this object's ItemReference with the item in the player slot that
 * MenuManager has selected. Update runs SetupPanel once per selection by way of isSetup.
 * SetupPanel always calls ClearPanel first, then fills weapon damage, armour values or utility
 * text. SetValue reveals each stat row and colours it by whether the new value is higher, lower or
 * the same. Start finds Globals, which also carries the EventSystem, and MenuManager by object
 * name, so both must exist before the first Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LoadEquipDescription : MonoBehaviour
{
	private MenuManager menuManager;
	private Globals globals;

	public GameObject equipDescriptionPanel;
	
	public Color comparisonIncrease;
	public Color comparisonDecrease;
	public Color comparisonSame;

	private EventSystem eventSystem;
	
	private bool isSetup; //used to make sure that we only set the panel one time when selecting an object

	// Use this for initialization
	void Start ()
	{
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		eventSystem = globals.GetComponent<EventSystem>();
		
		menuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Compares against the live selection each frame. The panel is rebuilt only on the frame
		// this object becomes selected, not on every frame it stays selected.
		if (eventSystem.currentSelectedGameObject == gameObject)
		{
			if (!isSetup) //cur not setup
			{
				SetupPanel();
				isSetup = true;
			}				
		}			
		else
		{
			isSetup = false;			
		}
	}

	/// <summary>
	/// Each stat row is a child named after the stat. Every Text under it is hidden and its Old and
	/// New values are blanked, so rows that SetValue later skips stay invisible.
	/// </summary>
	public void ClearPanel()
	{
		equipDescriptionPanel.transform.FindChild ("Title").GetComponent<Text>().text = string.Empty;
		Transform panel = equipDescriptionPanel.transform.FindChild("Ballistic");
		foreach (Text t in panel.transform.GetComponentsInChildren<Text>())
		{
			t.enabled = false;
		}		
		panel.FindChild("Old").GetComponent<Text>().text = string.Empty;
		panel.FindChild("New").GetComponent<Text>().text = string.Empty;
		panel = equipDescriptionPanel.transform.FindChild("Thermal");
		foreach (Text t in panel.transform.GetComponentsInChildren<Text>())
		{
			t.enabled = false;
		}
		panel.FindChild("Old").GetComponent<Text>().text = string.Empty;
		panel.FindChild("New").GetComponent<Text>().text = string.Empty;
		panel = equipDescriptionPanel.transform.FindChild("Chemical");
		foreach (Text t in panel.transform.GetComponentsInChildren<Text>())
		{
			t.enabled = false;
		}
		panel.FindChild("Old").GetComponent<Text>().text = string.Empty;
		panel.FindChild("New").GetComponent<Text>().text = string.Empty;
		panel = equipDescriptionPanel.transform.FindChild("Nuclear");
		foreach (Text t in panel.transform.GetComponentsInChildren<Text>())
		{
			t.enabled = false;
		}
		panel.FindChild("Old").GetComponent<Text>().text = string.Empty;
		panel.FindChild("New").GetComponent<Text>().text = string.Empty;
		panel = equipDescriptionPanel.transform.FindChild("AOE Range");
		foreach (Text t in panel.transform.GetComponentsInChildren<Text>())
		{
			t.enabled = false;
		}
		panel.FindChild("Old").GetComponent<Text>().text = string.Empty;
		panel.FindChild("New").GetComponent<Text>().text = string.Empty;
		panel = equipDescriptionPanel.transform.FindChild("Ammo");
		foreach (Text t in panel.transform.GetComponentsInChildren<Text>())
		{
			t.enabled = false;
		}
		panel.FindChild("Old").GetComponent<Text>().text = string.Empty;
		panel.FindChild("New").GetComponent<Text>().text = string.Empty;
		
		equipDescriptionPanel.transform.FindChild("UtilityOld").GetComponent<Text>().text = string.Empty;
		equipDescriptionPanel.transform.FindChild("UtilityNew").GetComponent<Text>().text = string.Empty;
	
		
	}
	
	public void SetupPanel()
	{
		// Clearing first means every early return below leaves a blank panel with no title, not
		// stale values from the last item.
		ClearPanel();

		Item item = GetComponent<ItemReference>().item;
		
		if (item == null)
			return;
		
		int playerIndexSelected = menuManager.playerIndexSelected;
		int playerSlotIndexSelected = menuManager.playerSlotIndexSelected;

		// curItem is null when the selected slot is empty. Each branch then compares against zero
		// or empty values instead.
		Item curItem = globals.playerCharacters[playerIndexSelected].GetItemInIndex(playerSlotIndexSelected);
		
		//weapon panel
		if (item.GetType() == typeof(Weapon))
		{
			// Type checks use exact GetType equality, so an item whose runtime type is a subclass
			// of Weapon, Armor or Utility matches no branch and the panel stays cleared.
			Weapon availableWeapon = (Weapon)item;

			DamageTypes newDamage = availableWeapon.CalculateDamageOfShot();
			DamageTypes curDamage;
			int oldAOE;
			int oldAmmo;

			if (curItem != null)
			{
				// If the slot holds a different kind of item, no comparison is shown.
				if (curItem.GetType() != typeof(Weapon))
					return;
				
				Weapon curWeapon = (Weapon)curItem;
				
				curDamage = curWeapon.CalculateDamageOfShot(); //we did this earlier but we do it again here to make sure we get the same value for old + new
				oldAOE = curWeapon._aoeRange;
				oldAmmo = curWeapon._ammoRemaining;
			}
			else
			{
				// An empty slot is compared against a default-constructed DamageTypes with zero
				// AOE and ammo. For example, a new weapon with ballistic 5 shows 0 → 5 in the
				// increase colour.
				curDamage = new DamageTypes ();
				oldAOE = 0;
				oldAmmo = 0;
			}
			
			equipDescriptionPanel.transform.FindChild ("Title").GetComponent<Text> ().text = "Weapon Damage";
			SetValue(curDamage.ballistic, newDamage.ballistic, "Ballistic");
			SetValue(curDamage.thermal, newDamage.thermal, "Thermal");
			SetValue(curDamage.chemical, newDamage.chemical, "Chemical");
			SetValue(curDamage.nuclear, newDamage.nuclear, "Nuclear");
			SetValue(oldAOE, availableWeapon._aoeRange, "AOE Range");
			SetValue(oldAmmo, availableWeapon._ammoRemaining, "Ammo");
		}
		
		//armor panel
		if (item.GetType() == typeof(Armor))
		{
			Armor availableArmor = (Armor)item;
			DamageTypes newArmorValues = availableArmor._armorValues;
			DamageTypes curArmorValues;
			
			if (curItem != null)
			{
				if (curItem.GetType() != typeof(Armor))
					return;
				
				Armor curArmor = (Armor)curItem;
				curArmorValues = curArmor._armorValues;
			}
			else
			{
				curArmorValues = new DamageTypes ();
			}
			
			equipDescriptionPanel.transform.FindChild ("Title").GetComponent<Text> ().text = "Armor Values";
			SetValue(curArmorValues.ballistic, newArmorValues.ballistic, "Ballistic");
			SetValue(curArmorValues.thermal, newArmorValues.thermal, "Thermal");
			SetValue(curArmorValues.chemical, newArmorValues.chemical, "Chemical");
			SetValue(curArmorValues.nuclear, newArmorValues.nuclear, "Nuclear");
			
		}
		
		//utility
		if (item.GetType () == typeof(Utility))
		{
			// As with weapons and armour, a slot holding a non-utility item leaves the panel
			// cleared.
			if (curItem != null)
			{
				if (curItem.GetType() != typeof(Utility))
					return;
			}
			
			equipDescriptionPanel.transform.FindChild ("Title").GetComponent<Text> ().text = "Utility Effects";
			
			string curString = string.Empty;
			if(curItem != null)
			{
				curString = ((Utility)curItem)._itemDisplayText;
			}
			
			// With an empty slot this reads "Current: " followed by nothing.
			equipDescriptionPanel.transform.FindChild ("UtilityOld").GetComponent<Text>().text = "Current: " + curString;
			equipDescriptionPanel.transform.FindChild("UtilityNew").GetComponent<Text>().text = "New: " + ((Utility)item)._itemDisplayText;
		}

	}
	
	/// <summary>
	/// Shows one stat row with old and new values. Every Text in the row, label included, gets the
	/// same comparison colour.
	/// </summary>
	private void SetValue(int oldValue, int newValue, string panelName)
	{
		// A row is revealed only if either value is positive. When both are zero, the row stays
		// hidden from ClearPanel.
		if(oldValue > 0 || newValue > 0)
		{
			Transform panel = equipDescriptionPanel.transform.FindChild(panelName);

			foreach (Text t in panel.transform.GetComponentsInChildren<Text>())
			{
				// Example: old 5, new 3 gives comparisonDecrease; old 3, new 5 gives
				// comparisonIncrease; 4 and 4 gives comparisonSame.
				if(oldValue > newValue)
				{
					t.color = comparisonDecrease;
				}
				else if(oldValue < newValue)
				{
					t.color = comparisonIncrease;
				}
				else
				{
					t.color = comparisonSame;
				}

				t.enabled = true;
			}		
			panel.FindChild("Old").GetComponent<Text>().text = oldValue.ToString();
			panel.FindChild("New").GetComponent<Text>().text = newValue.ToString();
		}
	}
}
