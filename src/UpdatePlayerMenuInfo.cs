using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills one party member's panel in the menu: name, portrait, class-colored background, hit points
/// and the six equipment slots. Start removes panels beyond the party size, caches every child
/// widget by name and sets the slot icons once. Update then redraws the panel from the character
/// every frame and enables the slot buttons and dimmer according to the MenuManager's current
/// option.
/// </summary>
public class UpdatePlayerMenuInfo : MonoBehaviour {
	/// <summary>
	/// A 1-based index into globals.playerCharacters, so panel 1 shows the first character.
	/// </summary>
	public int position;

	private Image portrait;
	private Image classBackground;

	private Text playerName;
	private Text slotName1;
	private Text slotName2;
	private Text slotName3;
	private Text slotNameArms;
	private Text slotNameBody;
	private Text slotNameLegs;
	
	private Text ammo1;
	private Text ammo2;
	private Text ammo3;

	private Text hp;
	private Image hpBar;

	private Button slot1Button;
	private Button slot2Button;
	private Button slot3Button;
	private Button slotArmsButton;
	private Button slotBodyButton;
	private Button slotLegsButton;
	
	private Image dimmer;

	private Transform characterButton;

	private UISpriteFactory uiSpriteFactory;
	private MenuManager menuManager;

	private Globals globals;

	void Start() {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		// A position equal to Count is the last character, so only larger values are removed.
		// Destroy takes effect at the end of the frame, so the return is needed to skip the
		// lookups below.
		if(position > globals.playerCharacters.Count) {
			Destroy(gameObject);
			return;
		}
		// The panel must have children with exactly these names. A missing child makes FindChild
		// return null, and the chained call then throws here.
		portrait = transform.FindChild("Portrait").GetComponent<Image>();
		classBackground = GetComponent<Image>();

		playerName = transform.FindChild("Name").GetComponent<Text>();
		slotName1 = transform.FindChild("Slot 1").FindChild("Item Name").GetComponent<Text>();
		slotName2 = transform.FindChild("Slot 2").FindChild("Item Name").GetComponent<Text>();
		slotName3 = transform.FindChild("Slot 3").FindChild("Item Name").GetComponent<Text>();
		slotNameArms = transform.FindChild("Arms").FindChild("Item Name").GetComponent<Text>();
		slotNameBody = transform.FindChild("Body").FindChild("Item Name").GetComponent<Text>();
		slotNameLegs = transform.FindChild("Legs").FindChild("Item Name").GetComponent<Text>();
		
		ammo1 = transform.FindChild("Slot 1").FindChild("Ammo").GetComponent<Text>();
		ammo2 = transform.FindChild("Slot 2").FindChild("Ammo").GetComponent<Text>();
		ammo3 = transform.FindChild("Slot 3").FindChild("Ammo").GetComponent<Text>();

		slot1Button = transform.FindChild("Slot 1").GetComponent<Button>();
		slot2Button = transform.FindChild("Slot 2").GetComponent<Button>();
		slot3Button = transform.FindChild("Slot 3").GetComponent<Button>();
		slotArmsButton = transform.FindChild("Arms").GetComponent<Button>();
		slotBodyButton = transform.FindChild("Body").GetComponent<Button>();
		slotLegsButton = transform.FindChild("Legs").GetComponent<Button>();

		hp = transform.FindChild("HP").GetComponentInChildren<Text>();
		hpBar = transform.FindChild("HP").GetComponentInChildren<Image>();

		dimmer = transform.FindChild("Dimmer").GetComponent<Image>();

		characterButton = transform.FindChild("Button");

		uiSpriteFactory = GameObject.Find("GlobalData").GetComponent<UISpriteFactory>();
		menuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		
		SetWeaponAndUtilityIcons();
	}

	/// <summary>
	/// Matches exact types with GetType, so a subclass of Weapon or Utility yields an empty string
	/// instead of an ammo count, just like any other item.
	/// </summary>
	private string GetAmmo(Item i) {
		if(i == null) {
			return string.Empty;
		} else if(i.GetType() == typeof(Weapon)) {
			return ((Weapon)i)._ammoRemaining.ToString();
		} else if(i.GetType() == typeof(Utility)) {
			return ((Utility)i)._ammoRemaining.ToString();
		}

		return string.Empty;
	}

	void Update() {
		PlayerCharacter playerCharacter = null;
		// Scans the whole list rather than indexing it. A position outside the current party, such
		// as after the party shrinks, leaves playerCharacter null and the frame is skipped.
		for(int i = 0; i < globals.playerCharacters.Count; i++) {
			if(i == position - 1) {
				playerCharacter = globals.playerCharacters[i];
			}
		}

		if(playerCharacter == null) {
			return;
		}

		// In Equip and ShopFor, the character button becomes the first sibling, so it draws
		// beneath the slot buttons and they receive clicks. In every other option it becomes the
		// last sibling, drawn on top, and the slot buttons are disabled.
		if(menuManager.menuOptionSelected == MenuOptionSelected.Equip || menuManager.menuOptionSelected == MenuOptionSelected.ShopFor) {
			characterButton.SetAsFirstSibling();
			slot1Button.enabled = true;
			slot2Button.enabled = true;
			slot3Button.enabled = true;
			slotArmsButton.enabled = true;
			slotBodyButton.enabled = true;
			slotLegsButton.enabled = true;
		} else {
			characterButton.SetAsLastSibling();
			slot1Button.enabled = false;
			slot2Button.enabled = false;
			slot3Button.enabled = false;
			slotArmsButton.enabled = false;
			slotBodyButton.enabled = false;
			slotLegsButton.enabled = false;
		}

		// The panel is undimmed in Equip, Formation and ShopFor, and in Heal only once an item has
		// been chosen.
		if(menuManager.menuOptionSelected == MenuOptionSelected.Equip
			|| menuManager.menuOptionSelected == MenuOptionSelected.Formation
		||  ((menuManager.menuOptionSelected == MenuOptionSelected.Heal && menuManager.itemSelected != null)
			|| menuManager.menuOptionSelected == MenuOptionSelected.ShopFor)) {
			dimmer.enabled = false;
		} else {
			dimmer.enabled = true;
		}

		// Each listed class maps to one background sprite. A class not listed here keeps whatever
		// sprite the panel already had.
		if(playerCharacter._class == PlayerClass.Cyborg) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIredBG");
		}
		if(playerCharacter._class == PlayerClass.Initial) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UInormalBG");
		}
		if(playerCharacter._class == PlayerClass.Mech) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIorangeBG");
		}
		if(playerCharacter._class == PlayerClass.Mechanic) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIblueBG");
		}
		if(playerCharacter._class == PlayerClass.Medbot) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIpinkBG");
		}
		if(playerCharacter._class == PlayerClass.Ranger) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIgreenBG");
		}
		if(playerCharacter._class == PlayerClass.Spreadbot) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIyellowBG");
		}
		if(playerCharacter._class == PlayerClass.Technologist) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIpurpleBG");
		}

		// Portrait sprites are looked up by the character's name with Full appended.
		portrait.sprite = uiSpriteFactory.GetSprite(playerCharacter._name + "Full");

		playerName.text = playerCharacter._name;
		hp.text = playerCharacter._attributes.curHitPoints.ToString() + "/" + playerCharacter._attributes.maxHitPoints.ToString();
		// The casts make this a float division, so 30 of 40 hit points gives a fill of 0.75.
		float hpPercentFull = (float)playerCharacter._attributes.curHitPoints / (float)playerCharacter._attributes.maxHitPoints;
		hpBar.fillAmount = hpPercentFull;

		// Indices 0 to 2 are the three numbered slots, which also show ammo. Indices 3, 4 and 5
		// are arms, body and legs, which show only a name.
		Item item = playerCharacter.GetItemInIndex(0);
		if(item == null) {
			slotName1.text = string.Empty;
			ammo1.text = string.Empty;
		} else {
			slotName1.text = item._name;
			ammo1.text = GetAmmo(item);
		}
		item = playerCharacter.GetItemInIndex(1);
		if(item == null) {
			slotName2.text = string.Empty;
			ammo2.text = string.Empty;
		} else {
			slotName2.text = item._name;
			ammo2.text = GetAmmo(item);
		}
		item = playerCharacter.GetItemInIndex(2);
		if(item == null) {
			slotName3.text = string.Empty;
			ammo3.text = string.Empty;
		} else {
			slotName3.text = item._name;
			ammo3.text = GetAmmo(item);
		}
		item = playerCharacter.GetItemInIndex(3);
		if(item == null) {
			slotNameArms.text = string.Empty;
		} else {
			slotNameArms.text = item._name;
		}
		item = playerCharacter.GetItemInIndex(4);
		if(item == null) {
			slotNameBody.text = string.Empty;
		} else {
			slotNameBody.text = item._name;
		}
		item = playerCharacter.GetItemInIndex(5);
		if(item == null) {
			slotNameLegs.text = string.Empty;
		} else {
			slotNameLegs.text = item._name;
		}
	}

	/// <summary>
	/// Runs once from Start, so the icons reflect the character's slot types at that moment. Each
	/// of the first three slots gets the attack icon if its index maps to the Weapon slot, and the
	/// buff icon otherwise.
	/// </summary>
	void SetWeaponAndUtilityIcons() {
		UISpriteFactory uiSpriteFactory = GameObject.Find("GlobalData").GetComponent<UISpriteFactory>();
		PlayerCharacter playerCharacter = globals.playerCharacters[position - 1];
		for(int i = 0; i < 3; i++) {
			Sprite s = null;
			if(playerCharacter.TranslateIndexToItemSlot(i) == ItemSlot.Weapon) {
				s = uiSpriteFactory.GetSprite("attackIcon");
			} else {
				s = uiSpriteFactory.GetSprite("buffIcon");
			}
			// The children are named Slot 1 to Slot 3, hence i + 1.
			transform.FindChild("Slot " + (i + 1).ToString()).FindChild("Icon").GetComponent<Image>().sprite = s;
		}
	}
}
