/*
 * Finds UI sprites by name, ignoring case and spaces, and maps each item slot to its icon sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UISpriteFactory : MonoBehaviour {
	public List<Sprite> data;

	public Sprite GetSprite(string name) {
		if (name == null) { return null; }

		// "Glove Icon" and "gloveicon" both match a sprite named gloveIcon.
		return data.FirstOrDefault(x => x.name.Replace(" ", string.Empty).ToLower() == name.Replace(" ", string.Empty).ToLower());
	}

	public Sprite GetSpriteByItemSlot(ItemSlot type) {
		if (type == ItemSlot.Arms) { return GetSprite("gloveIcon"); }
		if (type == ItemSlot.Body) { return GetSprite("bodyIcon"); }
		if (type == ItemSlot.Legs) { return GetSprite("bootIcon"); }
		if (type == ItemSlot.Utility) { return GetSprite("buffIcon"); }

		// Any slot not listed above gets the attack icon.
		return GetSprite("attackIcon");
	}
}
