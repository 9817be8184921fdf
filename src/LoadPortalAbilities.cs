/*
 * Opens a list of the portal abilities named in Globals. Load clears earlier clones, clones the
 * template button once per ability name and stacks them downward. It then chains their up/down
 * navigation into the close button. CloseMenu hides the panel and hands focus back to whatever was
 * selected before Load ran.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LoadPortalAbilities : MonoBehaviour {
    public GameObject abilityButton;
    public GameObject closeButton;
    /// <summary>
    /// Selection captured in Load and restored by CloseMenu.
    /// </summary>
    private GameObject prevSelectedButton;

	public void Load () {
        this.prevSelectedButton = GameObject.Find("Globals").GetComponent<EventSystem>().currentSelectedGameObject;
        this.gameObject.SetActive(true);
        // Removes every active object tagged EquipItem, including clones from an earlier Load,
        // before new ones are built.
        GameObject[] items = GameObject.FindGameObjectsWithTag("EquipItem");
        foreach (GameObject i in items)
        {
            Destroy(i);
        }

        var globals = GameObject.Find("Globals").GetComponent<Globals>();
        var offset = 0;
        Button prevR = null;

        foreach (string a in globals.portalAbilitiesAvailable)
        {
            GameObject r = SetupGameObject(abilityButton, offset);
            r.SetActive(true);
            r.transform.FindChild("Name").GetComponent<Text>().text = a;
            // The button carries a Utility that holds only the ability's description text.
            r.GetComponent<ItemReference>().item = new Utility()
            {
                _itemDisplayText = PortalAbilityFactory.GetAbility(a)._description
            };

            // The first button gets focus; each later one is linked to the button above it.
            if (offset == 0)
            {
                GameObject.Find("BattleManager").GetComponent<BattleManager>().SetObjectAsSelected(r);
            }
            else
            {
                // Navigation is a struct, so it is copied, edited and assigned back; editing only
                // the copy would change nothing.
                var rButtonNav = r.GetComponent<Button>().navigation;
                var prevButtonNav = prevR.navigation;

                rButtonNav.selectOnUp = prevR;
                prevButtonNav.selectOnDown = r.GetComponent<Button>();

                r.GetComponent<Button>().navigation = rButtonNav;
                prevR.navigation = prevButtonNav;
            }

            offset++;
            prevR = r.GetComponent<Button>();
        }

        //The close button
        var close = this.closeButton.GetComponent<Button>().navigation;
        close.selectOnUp = prevR;
        this.closeButton.GetComponent<Button>().navigation = close;

        var prev = prevR.navigation;
        prev.selectOnDown = this.closeButton.GetComponent<Button>();
        prevR.navigation = prev;
	}

    //Same code as in Equip Items script
    GameObject SetupGameObject(GameObject obj, int offset)
    {
        GameObject newGameObj = Instantiate(obj) as GameObject;

        //Scale and position it
        newGameObj.tag = "EquipItem";
        // worldPositionStays false keeps the template's local values under the same parent.
        newGameObj.transform.SetParent(obj.transform.parent, false);
        newGameObj.transform.localScale = obj.transform.localScale;

        var pos = obj.transform.localPosition;
        // Each clone sits 40 units below the previous one: offset 2 moves it down 80 from the
        // template.
        pos.y -= 40 * offset;
        newGameObj.transform.localPosition = pos;

        return newGameObj;
    }

    public void CloseMenu()
    {
        var bm = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        bm.SetObjectAsSelected(this.prevSelectedButton);
        this.gameObject.SetActive(false);
    }
}
