/*
 * Rebuilds a list with one row per item in the shared player's _items, copied from the itemCopy
 * template. It runs when CreateItems is called directly or when this object's Button, if it has
 * one, is clicked. Rows tagged ItemRow are destroyed first and MenuManager's navigation data is
 * cleared. Each new row is then passed to SetNavigationGeneration in item order, and the first row
 * becomes selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadItemList : MonoBehaviour
{
    public GameObject itemCopy;
	public GameObject emptyItemText;

	void Start()
	{
		Button button = GetComponent<Button>();
		if (button != null)
		{
			button.onClick.AddListener(() => {
				CreateItems();
			});
		}
	}
    public void CreateItems()
    {
        itemCopy.SetActive(true);
        var items = GameObject.Find("Globals").GetComponent<Globals>().sharedPlayerInfo._items;

        if (items.Count == 0)
        {
            emptyItemText.SetActive(true);
        }
        else
        {
            emptyItemText.SetActive(false);
        }

        // Every active object tagged ItemRow in the scene is removed. Destroy takes effect at the
        // end of the frame, so old rows still exist while the new ones are made.
        GameObject[] itemRows = GameObject.FindGameObjectsWithTag("ItemRow");
        foreach (GameObject itemRow in itemRows)
        {
            Destroy(itemRow);
        }

        var sprites = GameObject.Find("GlobalData").GetComponent<UISpriteFactory>();
        var menuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
        menuManager.ClearNavigationGeneration();
        bool first = true;
        int count = 0;

        foreach (Item item in items)
        {
            GameObject newItemRow = menuManager.SetupGameObject(itemCopy, count);
            newItemRow.GetComponent<ItemReference>().item = item;
            newItemRow.transform.FindChild("Name").GetComponent<Text>().text = item._name;
            // The Value column shows half of _creditsValue, truncated toward zero; for example, 25
            // credits shows 12.
            newItemRow.transform.FindChild("Value").GetComponent<Text>().text = ((int)(item._creditsValue * .5f)).ToString();
            newItemRow.transform.FindChild("Type").GetComponent<Image>().sprite = sprites.GetSpriteByItemSlot(item._slot);
            // Only weapons and utilities get an Ammo value, and other rows keep the template's
            // Ammo text.
            if (item.GetType() == typeof(Weapon) || item.GetType() == typeof(Utility))
            {
                Text ammoText = newItemRow.transform.FindChild("Ammo").GetComponent<Text>();
                if (item.GetType() == typeof(Weapon))
                {
                    ammoText.text = ((Weapon)item)._ammoRemaining.ToString();
                }
                if (item.GetType() == typeof(Utility))
                {
                    ammoText.text = ((Utility)item)._ammoRemaining.ToString();
                }
            }
            if (first)
            {
                GameObject.Find("MenuManager").GetComponent<MenuManager>().SetObjectAsSelected(newItemRow);
                first = false;
            }
            count++;
			menuManager.SetNavigationGeneration(newItemRow);
        }
        // The template is active only while copying and is hidden again afterward. SetSubmenuSize
        // then receives the item count.
        itemCopy.SetActive(false);
        menuManager.SetSubmenuSize(itemCopy, items.Count);
    }
}
