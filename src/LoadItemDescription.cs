/*
 * Fills one of three item description panels (armor, weapon or utility) from the Item on this
 * object's ItemReference, either as plain values or as coloured differences against a second item.
 * The single-item SetupPanel runs each time the pointer enters this object, and once each time the
 * "Globals" EventSystem newly selects it. The two-item overload is not called within this class.
 * Every setup hides all three panels first, and the branches match exact classes, so at most one
 * panel is left showing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoadItemDescription : MonoBehaviour, IPointerEnterHandler
{
    public GameObject armorDescription;
    public GameObject weaponDescription;
    public GameObject utilityDescription;

	/// <summary>
	/// Text colours for comparison values: increase when itemToCompare is higher, decrease when it
	/// is lower, same when the two are equal.
	/// </summary>
	public Color comparisonIncrease;
	public Color comparisonDecrease;
	public Color comparisonSame;

	private EventSystem eventSystem;
	/// <summary>
	/// True once the panel has been filled for the current selection, and cleared on deselect so
	/// that the next selection fills it again.
	/// </summary>
	private bool isSetup = false;

	/// <summary>
	/// Hovering calls SetupPanel on every enter, without reading or changing isSetup.
	/// </summary>
	void IPointerEnterHandler.OnPointerEnter(PointerEventData data)
	{
		SetupPanel ();
	}

	void Start()
	{
		eventSystem = GameObject.Find ("Globals").GetComponent<EventSystem> ();
	}

	void Update()
	{
		// Selection is polled every frame, and isSetup keeps this to one SetupPanel call per
		// selection; for example, staying selected for 30 frames calls it once.
		if (eventSystem.currentSelectedGameObject == gameObject)
		{
			if (!isSetup)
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

    public void ClosePanel()
    {
        armorDescription.SetActive(false);
        weaponDescription.SetActive(false);
        utilityDescription.SetActive(false);
    }

    public void SetupPanel()
    {
        // A null item returns before any panel is hidden, so whichever panel was already showing
        // stays as it was.
        Item item = GetComponent<ItemReference>().item;
        if (item == null)
            return;

        armorDescription.SetActive(false);
        weaponDescription.SetActive(false);
        utilityDescription.SetActive(false);

        GameObject descriptionToSetup = null;

        // GetType() equality matches only the exact class, so an instance of a subclass of Weapon,
        // Utility or Armor takes none of these branches.
        if (item.GetType() == typeof(Weapon))
        {
            Weapon weaponItem = (Weapon)item;
            weaponDescription.SetActive(true);
            // The four damage labels show the per-type parts of the DamageTypes returned by
            // CalculateDamageOfShot.
            DamageTypes totalDamage = weaponItem.CalculateDamageOfShot();
            weaponDescription.transform.FindChild("Item Name Label").GetComponent<Text>().text = weaponItem._name; 
            weaponDescription.transform.FindChild("Ballistic Damage").GetComponent<Text>().text = totalDamage.ballistic.ToString();
            weaponDescription.transform.FindChild("Thermal Damage").GetComponent<Text>().text = totalDamage.thermal.ToString();
            weaponDescription.transform.FindChild("Chemical Damage").GetComponent<Text>().text = totalDamage.chemical.ToString();
            weaponDescription.transform.FindChild("Nuclear Damage").GetComponent<Text>().text = totalDamage.nuclear.ToString();
            weaponDescription.transform.FindChild("Ammo Amount").GetComponent<Text>().text = weaponItem._ammoRemaining.ToString();
            weaponDescription.transform.FindChild("AOE Range").GetComponent<Text>().text = weaponItem._aoeRange.ToString();
            descriptionToSetup = weaponDescription;
        }
        if (item.GetType() == typeof(Utility))
        {
            Utility utilityItem = (Utility)item;
            utilityDescription.SetActive(true);
            utilityDescription.transform.FindChild("Item Name Label").GetComponent<Text>().text = utilityItem._name;
            utilityDescription.transform.FindChild("Description").GetComponent<Text>().text = utilityItem._itemDisplayText;
            utilityDescription.transform.FindChild("Ammo Amount").GetComponent<Text>().text = utilityItem._ammoRemaining.ToString();
            descriptionToSetup = utilityDescription;
        }
        if (item.GetType() == typeof(Armor))
        {
            Armor armorItem = (Armor)item;
            armorDescription.SetActive(true);
            armorDescription.transform.FindChild("Item Name Label").GetComponent<Text>().text = armorItem._name; 
            armorDescription.transform.FindChild("Ballistic Armor").GetComponent<Text>().text = armorItem._armorValues.ballistic.ToString();
            armorDescription.transform.FindChild("Thermal Armor").GetComponent<Text>().text = armorItem._armorValues.thermal.ToString();
            armorDescription.transform.FindChild("Chemical Armor").GetComponent<Text>().text = armorItem._armorValues.chemical.ToString();
            armorDescription.transform.FindChild("Nuclear Armor").GetComponent<Text>().text = armorItem._armorValues.nuclear.ToString();
            descriptionToSetup = armorDescription;
        }
       
        // descriptionToSetup is the panel chosen above. Each class icon is shown or hidden from
        // IsEquippableBy for its PlayerClass, and FindChild needs all seven children with these
        // exact names under that panel.
        descriptionToSetup.transform.FindChild("Equippable By Cyborg").GetComponent<Image>().enabled = item.IsEquippableBy(PlayerClass.Cyborg);
        descriptionToSetup.transform.FindChild("Equippable By Mech").GetComponent<Image>().enabled = item.IsEquippableBy(PlayerClass.Mech);
        descriptionToSetup.transform.FindChild("Equippable By Mechanic").GetComponent<Image>().enabled = item.IsEquippableBy(PlayerClass.Mechanic);
        descriptionToSetup.transform.FindChild("Equippable By Medbot").GetComponent<Image>().enabled = item.IsEquippableBy(PlayerClass.Medbot);
        descriptionToSetup.transform.FindChild("Equippable By Ranger").GetComponent<Image>().enabled = item.IsEquippableBy(PlayerClass.Ranger);
        descriptionToSetup.transform.FindChild("Equippable By Spreadbot").GetComponent<Image>().enabled = item.IsEquippableBy(PlayerClass.Spreadbot);
        descriptionToSetup.transform.FindChild("Equippable By Technologist").GetComponent<Image>().enabled = item.IsEquippableBy(PlayerClass.Technologist);
    }
	
    /// <summary>
    /// Shows itemToCompare minus itemBase for each stat, so a positive value means itemToCompare is
    /// higher. Name labels, class icons and utility ammo are not touched and keep whatever an
    /// earlier setup wrote.
    /// </summary>
    public void SetupPanel(Item itemBase, Item itemToCompare)
    {
		// If either item is null, it returns before hiding anything and leaves the current panel
		// as it was.
		if (itemBase == null || itemToCompare == null)
			return;

        armorDescription.SetActive(false);
		weaponDescription.SetActive(false);
		utilityDescription.SetActive(false);

		if (itemBase.GetType() == typeof(Weapon))
		{
			Weapon weaponItem = (Weapon)itemBase;
			// itemToCompare is cast to the same class as itemBase, so it throws
			// InvalidCastException when the two items are different kinds.
			Weapon weaponItemToCompare = (Weapon)itemToCompare;

            weaponDescription.SetActive(true);

			DamageTypes totalDamage = weaponItemToCompare.CalculateDamageOfShot() - weaponItem.CalculateDamageOfShot();
			Text ballistic = weaponDescription.transform.FindChild ("Ballistic Damage").GetComponent<Text> ();
			// Each label starts as "0" in comparisonSame and is overwritten only for a nonzero
			// difference; negative values already carry a minus sign and positive ones get "+".
			// For example, base ballistic 10 and compare 7 gives -3, shown as "-3" in
			// comparisonDecrease, while 7 against 10 shows "+3" in comparisonIncrease.
			ballistic.color = comparisonSame;
			ballistic.text = "0";
			if (totalDamage.ballistic < 0)
			{
				ballistic.color = comparisonDecrease;
				ballistic.text = totalDamage.ballistic.ToString();
			}
			if (totalDamage.ballistic > 0)
			{
				ballistic.color = comparisonIncrease;
				ballistic.text = "+" + totalDamage.ballistic.ToString();
			}
			Text thermal = weaponDescription.transform.FindChild ("Thermal Damage").GetComponent<Text> ();
			thermal.color = comparisonSame;
			thermal.text = "0";
			if (totalDamage.thermal < 0)
			{
				thermal.color = comparisonDecrease;
				thermal.text = totalDamage.thermal.ToString();
			}
			if (totalDamage.thermal > 0)
			{
				thermal.color = comparisonIncrease;
				thermal.text = "+" + totalDamage.thermal.ToString();
			}
			Text chemical = weaponDescription.transform.FindChild ("Chemical Damage").GetComponent<Text> ();
			chemical.color = comparisonSame;
			chemical.text = "0";
			if (totalDamage.chemical < 0)
			{
				chemical.color = comparisonDecrease;
				chemical.text = totalDamage.chemical.ToString();
			}
			if (totalDamage.chemical > 0)
			{
				chemical.color = comparisonIncrease;
				chemical.text = "+" + totalDamage.chemical.ToString();
			}
			Text nuclear = weaponDescription.transform.FindChild ("Nuclear Damage").GetComponent<Text> ();
			nuclear.color = comparisonSame;
			nuclear.text = "0";
			if (totalDamage.nuclear < 0)
			{
				nuclear.color = comparisonDecrease;
				nuclear.text = totalDamage.nuclear.ToString();
			}
			if (totalDamage.nuclear > 0)
			{
				nuclear.color = comparisonIncrease;
				nuclear.text = "+" + totalDamage.nuclear.ToString();
			}
			Text ammoAmount = weaponDescription.transform.FindChild ("Ammo Amount").GetComponent<Text> ();
			ammoAmount.color = comparisonSame;
			ammoAmount.text = "0";
			// Ammo follows the same rule: 5 remaining on itemBase and 12 on itemToCompare shows
			// "+7".
			int ammoComparison = weaponItemToCompare._ammoRemaining - weaponItem._ammoRemaining;
			if (ammoComparison < 0)
			{
				ammoAmount.color = comparisonDecrease;
				ammoAmount.text = ammoComparison.ToString();
			}
			if (ammoComparison > 0)
			{
				ammoAmount.color = comparisonIncrease;
				ammoAmount.text = "+" + ammoComparison.ToString();
			}
        }
        // Utilities get no comparison: only itemBase's description text is written, and
        // itemToCompare is never read.
        if (itemBase.GetType() == typeof(Utility))
        {
            Utility utilityItem = (Utility)itemBase;
			utilityDescription.SetActive(true);
			utilityDescription.transform.FindChild("Description").GetComponent<Text> ().text = utilityItem._itemDisplayText;
        }
        if (itemBase.GetType() == typeof(Armor))
        {
			Armor armorItem = (Armor)itemBase;
			Armor armorItemToCompare = (Armor)itemToCompare;

            armorDescription.SetActive(true);

			// Armor compares the stored _armorValues directly and uses the same sign and colour
			// rules as weapon damage.
			DamageTypes armorDifference = armorItemToCompare._armorValues - armorItem._armorValues;
			Text ballistic = armorDescription.transform.FindChild ("Ballistic Armor").GetComponent<Text> ();
			ballistic.color = comparisonSame;
			ballistic.text = "0";
			if (armorDifference.ballistic < 0)
			{
				ballistic.color = comparisonDecrease;
				ballistic.text = armorDifference.ballistic.ToString();
			}
			if (armorDifference.ballistic > 0)
			{
				ballistic.color = comparisonIncrease;
				ballistic.text = "+" + armorDifference.ballistic.ToString();
			}
			Text thermal = armorDescription.transform.FindChild ("Thermal Armor").GetComponent<Text> ();
			thermal.color = comparisonSame;
			thermal.text = "0";
			if (armorDifference.thermal < 0)
			{
				thermal.color = comparisonDecrease;
				thermal.text = armorDifference.thermal.ToString();
			}
			if (armorDifference.thermal > 0)
			{
				thermal.color = comparisonIncrease;
				thermal.text = "+" + armorDifference.thermal.ToString();
			}
			Text chemical = armorDescription.transform.FindChild ("Chemical Armor").GetComponent<Text> ();
			chemical.color = comparisonSame;
			chemical.text = "0";
			if (armorDifference.chemical < 0)
			{
				chemical.color = comparisonDecrease;
				chemical.text = armorDifference.chemical.ToString();
			}
			if (armorDifference.chemical > 0)
			{
				chemical.color = comparisonIncrease;
				chemical.text = "+" + armorDifference.chemical.ToString();
			}
			Text nuclear = armorDescription.transform.FindChild ("Nuclear Armor").GetComponent<Text> ();
			nuclear.color = comparisonSame;
			nuclear.text = "0";
			if (armorDifference.nuclear < 0)
			{
				nuclear.color = comparisonDecrease;
				nuclear.text = armorDifference.nuclear.ToString();
			}
			if (armorDifference.nuclear > 0)
			{
				nuclear.color = comparisonIncrease;
				nuclear.text = "+" + armorDifference.nuclear.ToString();
			}
        }
    }
}
