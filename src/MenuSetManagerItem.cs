using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the item of the manager to the item of the calling object
/// </summary>
public class MenuSetManagerItem : MonoBehaviour
{
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		GetComponent<Button>().onClick.AddListener(() => SetItem());
	}

	/// <summary>
	/// Sets the item to the one attached to the calling object.
	/// </summary>
	public void SetItem()
	{
		// This stores the row's item for MenuDoHeal and MenuSetHealText to read.
		GameObject.Find("MenuManager").GetComponent<MenuManager>().itemSelected =
			this.GetComponent<ItemReference>().item;
	}
}
