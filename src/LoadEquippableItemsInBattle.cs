/*
 * Opens the equip panel for the player taking the turn. Load remembers the current selection and
 * destroys earlier item buttons. It then builds one button per shared item that the player's class
 * can equip in the selected slot's type. The buttons are chained for up and down navigation,
 * ending at the close button, and the panel moves under the player's panel. CloseMenu restores the
 * remembered selection and hides the panel, so Load must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoadEquippableItemsInBattle : MonoBehaviour
{
    public GameObject noItemsToEquipLabel;

    public GameObject itemButton;
    private GameObject prevSelectedButton;
    private GameObject closeButton;

    public void Load()
    {
        // Read before the panel is shown, so CloseMenu can return focus to it.
        prevSelectedButton = GameObject.Find("Globals").GetComponent<EventSystem>().currentSelectedGameObject;
        gameObject.SetActive(true);

        closeButton = GameObject.Find("Close Item Panel");

        // Clones from an earlier Load carry the EquipItem tag set in SetupGameObject, so they are
        // removed here before the list is rebuilt.
        GameObject[] oldActions = GameObject.FindGameObjectsWithTag("EquipItem");
        foreach (GameObject obj in oldActions)
        {
            Destroy(obj);
        }

        Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
        BattleManager battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        PlayerInBattle pc = battleManager.playerTakingTurn;
        string slot = pc._playerCharacter.TranslateIndexToSlot(battleManager.slotSelectedIndex);
        ItemSlot slotType = ItemSlot.Utility;
        // A slot name containing eapon counts as a weapon slot; anything else is a utility slot.
        if (slot.Contains("eapon"))
        {
            slotType = ItemSlot.Weapon;
        }

        // Items come from the first player's shared info, filtered by the current player's class
        // and the slot type.
        List<Item> items = battleManager.players[0]._playerCharacter._sharedInfo._items;
        items = items.FindAll(x => x.IsEquippableBy(pc._playerCharacter._class) && x._slot == slotType);

        int i = 0;

        Button lastButton = null;

        foreach (Item item in items)
        {
            GameObject buttonClone = SetupGameObject(itemButton, i);
            buttonClone.GetComponent<ItemReference>().item = item;
            buttonClone.SetActive(true);
            buttonClone.transform.FindChild("Name").GetComponent<Text>().text = item._name;
            buttonClone.transform.FindChild("Ammo").GetComponent<Text>().text = item.GetAmmoRemainingDisplay();

            // The first button takes the selection.
            if (i == 0)
            {
                battleManager.SetObjectAsSelected(buttonClone);
            }
            else
            {
                // Navigation is a struct, so each copy is edited and assigned back. This links
                // this button up to the previous one, and the previous one down to this one.
                Navigation currentNavigation = buttonClone.GetComponent<Button>().navigation;
                Navigation lastNavigation = lastButton.navigation;

                currentNavigation.selectOnUp = lastButton;
                lastNavigation.selectOnDown = buttonClone.GetComponent<Button>();

                buttonClone.GetComponent<Button>().navigation = currentNavigation;
                lastButton.navigation = lastNavigation;
            }
            ++i;
            lastButton = buttonClone.GetComponent<Button>();
        }

        // With nothing to equip, focus goes to the close button. Otherwise the close button is
        // linked below the last item.
        if (items.Count == 0)
        {
            noItemsToEquipLabel.SetActive(true);
            battleManager.SetObjectAsSelected(closeButton);
        }
        else
        {
            noItemsToEquipLabel.SetActive(false);
            Navigation closeNavigation = closeButton.GetComponent<Button>().navigation;
            closeNavigation.selectOnUp = lastButton;
            closeButton.GetComponent<Button>().navigation = closeNavigation;

            Navigation lastNavigation = lastButton.navigation;
            lastNavigation.selectOnDown = closeButton.GetComponent<Button>();
            lastButton.navigation = lastNavigation;
        }

        GameObject characterInBattlePanel = GameObject.Find("Player Panel " + battleManager.playerTakingTurn._position);
        if (characterInBattlePanel != null)
        {
            transform.position = new Vector2(characterInBattlePanel.transform.position.x, transform.position.y);
        }
    }

    private GameObject SetupGameObject(GameObject obj, int offset)
    {
        GameObject clone = Instantiate<GameObject>(obj);
        clone.tag = "EquipItem";
        clone.transform.SetParent(obj.transform.parent, false);
        clone.transform.localScale = obj.transform.localScale;
        Vector3 pos = obj.transform.localPosition;
        // Each clone sits 40 units below the template per index, so the third item is 80 units
        // down.
        pos.y -= (40 * offset);
        clone.transform.localPosition = pos;

        return clone;
    }

    public void CloseMenu()
    {
        BattleManager battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        battleManager.SetObjectAsSelected(prevSelectedButton);
        gameObject.SetActive(false);
    }
}
