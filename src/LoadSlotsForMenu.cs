/*
 * Fills the three slot entries of this menu with the acting player's item names and ammo counts,
 * then moves focus to the Back entry. Slot N shows item index N-1, and empty indexes get blank
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadSlotsForMenu : MonoBehaviour {

    /// <summary>
    /// Loads and sets the values and colors on the slots
    /// </summary>
    public void Load()
    {
        // Precondition: a player must be taking a turn, since its character is read directly.
        var bm = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        var pit = bm.playerTakingTurn;
        var p = pit._playerCharacter;

        // Each slot's name and ammo texts are read with GetComponentInChildren on the named
        // children, so the Text may sit on that child or below it.
        var s1 = this.transform.FindChild("Slot Select 1");
        var s1Name = s1.FindChild("Item Name");
        var s1Ammo = s1.FindChild("Ammo");

        var s2 = this.transform.FindChild("Slot Select 2");
        var s2Name = s2.FindChild("Item Name");
        var s2Ammo = s2.FindChild("Ammo");

        var s3 = this.transform.FindChild("Slot Select 3");
        var s3Name = s3.FindChild("Item Name");
        var s3Ammo = s3.FindChild("Ammo");

        //Set the text
        var item = p.GetItemInIndex(0);
        if (item != null)
        {
            s1Name.GetComponentInChildren<Text>().text = item._name.ToString();
            s1Ammo.GetComponentInChildren<Text>().text = this.GetAmmo(item);
        }
        else
        {
            s1Name.GetComponentInChildren<Text>().text = string.Empty;
            s1Ammo.GetComponentInChildren<Text>().text = string.Empty;
        }

        item = p.GetItemInIndex(1);
        if (item != null)
        {
            s2Name.GetComponentInChildren<Text>().text = item._name.ToString();
            s2Ammo.GetComponentInChildren<Text>().text = this.GetAmmo(item);
        }
        else
        {
            s2Name.GetComponentInChildren<Text>().text = string.Empty;
            s2Ammo.GetComponentInChildren<Text>().text = string.Empty;
        }

        item = p.GetItemInIndex(2);
        if (item != null)
        {
            s3Name.GetComponentInChildren<Text>().text = item._name.ToString();
            s3Ammo.GetComponentInChildren<Text>().text = this.GetAmmo(item);
        }
        else
        {
            s3Name.GetComponentInChildren<Text>().text = string.Empty;
            s3Ammo.GetComponentInChildren<Text>().text = string.Empty;
        }

        // Focus goes to Back rather than to any slot.
        bm.SetObjectAsSelected(this.transform.FindChild("Back").gameObject);
    }

    /// <summary>
    /// Gives the ammo count as text for exact Weapon or Utility types, so a weapon with 3 left
    /// shows "3"; null or any other type gives an empty string.
    /// </summary>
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
}
