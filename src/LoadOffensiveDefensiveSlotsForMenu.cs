/*
 * Opens a shared slot-select panel over this button when the acting player clicks a lineup spot,
 * and records the clicked character as the target on the BattleManager. Load fills each of the
 * three slot entries through ShowHideSlot. ShowHideSlot checks whether the item's side
 * (IsOffensive) matches this button's side, then dims or enables the entry, picks its icon and
 * selects it. If no entry is usable, focus goes to a none entry or a portal entry, depending on
 * the battles-until-portal counter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LoadOffensiveDefensiveSlotsForMenu : MonoBehaviour {

    /// <summary>
    /// Single panel shared by the slot buttons; Load moves it to this button's world position each
    /// time it opens.
    /// </summary>
    public GameObject selectSlotPanel;
    /// <summary>
    /// Lineup position this button stands for, compared with each character's _position; for
    /// example 2 picks the enemy or player whose _position is 2.
    /// </summary>
    public int position;
    /// <summary>
    /// True for buttons over enemies, false over allies; decides both which list is searched and
    /// which items count as usable.
    /// </summary>
    public bool isOffensive;
    private EventSystem eventSystem;
    private UISpriteFactory uiSpriteFactory;
    
    private BattleManager battleManager;

	// Use this for initialization
	void Start () {
        this.GetComponent<Button>().onClick.AddListener(() =>
        {
            Load();
        });
        this.eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
        this.uiSpriteFactory = GameObject.Find("GlobalData").GetComponent<UISpriteFactory>();
        // Load reads and writes BattleManager state, so it relies on Start having found it first.
        this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
	}

    public void Load()
    {
        // Nothing happens when no player is acting or when switch-position mode is active, so the
        // panel stays closed.
        if (this.battleManager.playerTakingTurn == null)
        {
            return;
        }

        if (this.battleManager.switchPositionSelected)
        {
            return;
        }

        this.selectSlotPanel.SetActive(true);
        var pos = this.transform.position;
        this.selectSlotPanel.transform.position = pos;

        if (this.isOffensive)
        {
            // List.Find returns null when no character has this position, so the target can be
            // null.
            this.battleManager.characterTargeted = this.battleManager.enemies.Find(x => x._position == this.position);
        }
        else
        {
            this.battleManager.characterTargeted = this.battleManager.players.Find(x => x._position == this.position);
        }
        this.battleManager.characterLockedOn = this.battleManager.characterTargeted;

        var pit = this.battleManager.playerTakingTurn;
        var p = pit._playerCharacter;

        bool hasAnyItems = false;

        // Slots are filled from item index 2 down to 0, with slot N showing index N-1. Each usable
        // slot calls SetObjectAsSelected, so the lowest-numbered usable slot ends up selected:
        // usable slots 1 and 3 leave slot 1 selected.
        var item = p.GetItemInIndex(2);
        var shown = ShowHideSlot(item, 3);
        if (shown)
        {
            hasAnyItems = true;
        }

        item = p.GetItemInIndex(1);
        shown = ShowHideSlot(item, 2);
        if (shown)
        {
            hasAnyItems = true;
        }

        item = p.GetItemInIndex(0);
        shown = ShowHideSlot(item, 1);
        if (shown)
        {
            hasAnyItems = true;
        }

        this.battleManager._slotMenuPosition = this.position;
        this.battleManager._slotMenuOffensive = this.isOffensive;

        // With no usable item, focus falls back: a counter of 2 selects the none entry, and a
        // counter of 0 or less selects the portal entry.
        if (!hasAnyItems)
        {
            if (GameObject.Find("Globals").GetComponent<Globals>().battlesUntilPortalAvailable > 0)
            {
                this.battleManager.SetObjectAsSelected(this.selectSlotPanel.transform.FindChild("Slot Select None").gameObject);
            }
            else
            {
                this.battleManager.SetObjectAsSelected(this.selectSlotPanel.transform.FindChild("Slot Select Portal").gameObject);
            }
        }
    }

    /// <summary>
    /// See if the given item is offensive or not
    /// </summary>
    bool IsOffensive(Item i)
    {
        if (i == null)
        {
            return false;
        }

        // Exact runtime type checks, so a subclass of Weapon or Utility falls through to false.
        // Weapons always count as offensive; utilities count only when they don't target allies.
        if (i.GetType() == typeof(Weapon))
        {
            return true;
        }

        if (i.GetType() == typeof(Utility))
        {
            return !((Utility)i)._targetsAlly;
        }

        return false;
    }

    string GetAmmo(Item i)
    {
        if (i == null)
        {
            return string.Empty;
        }

        if (i.GetType() == typeof(Weapon))
        {
            return ((Weapon)i)._ammoRemaining.ToString();
        }

        if (i.GetType() == typeof(Utility))
        {
            return ((Utility)i)._ammoRemaining.ToString();
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns true only when the slot holds an item on this button's side; empty slots and
    /// wrong-side items return false.
    /// </summary>
    bool ShowHideSlot(Item item, int slotNum)
    {
        bool isValid = true;

        //Is it offensive against what we are looking at
        if (item != null)
        {
            // Side check: enemy buttons need an offensive item, and ally buttons need a
            // non-offensive one.
            if (isOffensive && !IsOffensive(item))
            {
                isValid = false;
            }

            if (!isOffensive && IsOffensive(item))
            {
                isValid = false;
            }
        }

        // Children are found by exact name, so these strings must match the panel's child objects.
        var s = this.selectSlotPanel.transform.FindChild("Slot Select " + slotNum);
        var dimmerScreen = s.FindChild("Dimmer").GetComponent<Image>();
        var txt = s.FindChild("Item Name").GetComponent<Text>();
        var icon = s.FindChild("Item Icon").GetComponent<Image>();
        var ammo = s.FindChild("Item Ammo").GetComponent<Text>();

        // Empty slot: everything is hidden and the Button is disabled, so it can't be clicked.
        if (item == null)
        {
            txt.text = string.Empty;
            ammo.text = string.Empty;
            dimmerScreen.enabled = false;
            s.GetComponent<Image>().enabled = false;
            s.GetComponent<Button>().enabled = false;
            icon.enabled = false;
            isValid = false;
        }
        else
        {
            txt.text = item._name.ToString();
            ammo.text = item.GetAmmoRemainingDisplay();

            icon.enabled = true;

            // A wrong-side item stays visible under the dimmer, but its background Image and
            // Button are turned off; the icon sprite is left as it was.
            if (!isValid)
            {
                dimmerScreen.enabled = true;

                s.GetComponent<Image>().enabled = false;
                s.GetComponent<Button>().enabled = false;
            }
            else
            {
                dimmerScreen.enabled = false;
                s.GetComponent<Image>().enabled = true;
                s.GetComponent<Button>().enabled = true;

                // Icon choice: a weapon gets the attack icon, a heal utility the heal icon,
                // another ally-targeting utility the buff icon, and remaining utilities the debuff
                // icon.
                if (item.GetType() == typeof(Weapon))
                {
                    icon.sprite = this.uiSpriteFactory.GetSprite("attackIcon");
                }
                else
                {
                    var util = (Utility)item;
                    if (util._type == ItemType.Heal)
                    {
                        icon.sprite = this.uiSpriteFactory.GetSprite("healIcon");
                    }
                    else
                    {
                        if (util._targetsAlly)
                        {
                            icon.sprite = this.uiSpriteFactory.GetSprite("buffIcon");
                        }
                        else
                        {
                            icon.sprite = this.uiSpriteFactory.GetSprite("debuffIcon");
                        }
                    }
                }

                this.battleManager.SetObjectAsSelected(s.gameObject);
            }
        }

        return isValid;
    }

}
