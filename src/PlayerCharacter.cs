/*
 * Holds one character's class, attributes and nine equipment fields, and moves items between those
 * fields and the shared inventory list. Equip indexes 0 to 5 are mapped to slot names according to
 * class, and the slot names drive equip, unequip and lookup. Equipping returns any displaced item
 * to the shared list and removes the new one from it. Armor changes are mirrored into the armor
 * totals.
 */
using System.Collections.Generic;
using System.Linq;

public class PlayerCharacter {
	public string _name;
	public PlayerClass _class;
	public Attributes _attributes;
	public Weapon _weapon1;
	public Weapon _weapon2;
	public Weapon _weapon3;
	public Utility _utility1;
	public Utility _utility2;
	public Utility _utility3;
	public Armor _arms;
	public Armor _body;
	public Armor _legs;
	public SharedPlayerInfo _sharedInfo;
	
	/// <summary>
	/// Attributes and shared info are kept by reference, so equipment changes alter the caller's
	/// Attributes and SharedPlayerInfo objects.
	/// </summary>
	public PlayerCharacter(string name, PlayerClass playerClass, Attributes attributes, SharedPlayerInfo sharedInfo)
	{
		_name = name;
		_class = playerClass;
		_attributes = attributes;
		_sharedInfo = sharedInfo;
	}

	// convert any equip index from player to our slot names
	public ItemSlot TranslateIndexToItemSlot(int index)
	{
		// Indexes 0 to 2 hold weapons or utilities by class, and 3 to 5 are armor. Any other index
		// falls back to Weapon. For example, a Mechanic's index 0 is Utility and a Cyborg's index
		// 1 is Utility.
		if (0 == index) {
			if (_class == PlayerClass.Mechanic) {
				return ItemSlot.Utility;
			}
			return ItemSlot.Weapon;
		} else if (1 == index) {
			if (PlayerClass.Initial == _class || _class == PlayerClass.Technologist || _class == PlayerClass.Ranger || _class == PlayerClass.Spreadbot || _class == PlayerClass.Initial) {
				return ItemSlot.Weapon;
			} else {
				return ItemSlot.Utility;
			}
		} else if (2 == index) {
			if (PlayerClass.Initial == _class || _class == PlayerClass.Spreadbot) {
				return ItemSlot.Weapon;
			}
			return ItemSlot.Utility;
		} else if (3 == index) {
			return ItemSlot.Arms;
		} else if (4 == index) {
			return ItemSlot.Body;
		} else if (5 == index) {
			return ItemSlot.Legs;
		}
		return ItemSlot.Weapon;
	}

	/// <summary>
	/// Maps by class. Initial and Spreadbot get weapon1 to weapon3, a Mechanic gets utility1 to
	/// utility3, and a Technologist gets weapon1, weapon2, utility1. Classes such as Cyborg get
	/// weapon1, utility1, utility2.
	/// </summary>
	public string TranslateIndexToSlot(int index)
	{
		if (0 == index) {
			if (_class == PlayerClass.Mechanic) {
				return "utility1";
			}
			return "weapon1";
		} else if (1 == index) {
			if (PlayerClass.Initial == _class || _class == PlayerClass.Technologist || _class == PlayerClass.Ranger || _class == PlayerClass.Spreadbot || _class == PlayerClass.Initial) {
				return "weapon2";
			} else if (_class == PlayerClass.Mechanic) {
				return "utility2";
			} else {
				return "utility1";
			}
		} else if (2 == index) {
			if (PlayerClass.Initial == _class || _class == PlayerClass.Spreadbot) {
				return "weapon3";
			} else if (_class == PlayerClass.Mechanic) {
				return "utility3";
			} else if (_class == PlayerClass.Technologist || _class == PlayerClass.Ranger || _class == PlayerClass.Initial) {
				return "utility1";
			} else {
				return "utility2";
			}
		} else if (3 == index) {
			return "arms";
		} else if (4 == index) {
			return "body";
		} else if (5 == index) {
			return "legs";
		}
		// Callers must pass 0 to 5. Both index overloads call ToLower on the returned slot, so
		// null throws NullReferenceException.
		return null;
	}

	public void UnequipItem(int index)
	{
		UnequipItem(TranslateIndexToSlot(index));
	}

	public void EquipItem(Item item, int index)
	{
		EquipItem (item, TranslateIndexToSlot (index));
	}

	/// <summary>
	/// Expects lowercase slot names. Unknown or null names return null.
	/// </summary>
	private Item TranslateSlotToItem(string slot)
	{
		if ("weapon1" == slot) {
			return _weapon1;
		} 
		if ("weapon2" == slot) {
			return _weapon2;
		} 
		if ("weapon3" == slot) {
			return _weapon3;
		} 
		if ("utility1" == slot) {
			return _utility1;
		} 
		if ("utility2" == slot) {
			return _utility2;
		} 
		if ("utility3" == slot) {
			return _utility3;
		} 
		if ("arms" == slot) {
			return _arms;
		} 
		if ("legs" == slot) {
			return _legs;
		} 
		if ("body" == slot) {
			return _body;
		} 
		return null;
	}

	/// <summary>
	/// For example, a Mechanic's index 2 returns _utility3.
	/// </summary>
	public Item GetItemInIndex(int index)
	{
		return TranslateSlotToItem(TranslateIndexToSlot(index));
	}

	public void UnequipItem(string slot)
	{
		slot = slot.ToLower ();
		if (slot == "arms") {
			if (_arms != null) {
				// Subtracting the removed piece's values undoes exactly what equipping it added.
				_attributes.armor = _attributes.armor - _arms._armorValues;
				_sharedInfo._items.Add (_arms);
			}
			_arms = null;
		}
		if (slot == "body") {
			if (_body != null) {
				_attributes.armor = _attributes.armor - _body._armorValues;
				_sharedInfo._items.Add(_body);
				
			}
			_body = null;
		}
		if (slot == "legs") {
			if (_legs != null) {
				_attributes.armor = _attributes.armor - _legs._armorValues;
				_sharedInfo._items.Add(_legs);
			}
			_legs = null;
		}
		if (slot == "weapon1") {
			if (_weapon1 != null) {
				_sharedInfo._items.Add (_weapon1);
			}
			_weapon1 = null;
		}
		if (slot == "weapon2") {
			if (_weapon2 != null) {
				_sharedInfo._items.Add(_weapon2);
			}
			_weapon2 = null;
		}
		if (slot == "weapon3") {
			if (_weapon3 != null) {
				_sharedInfo._items.Add(_weapon3);
			}
			_weapon3 = null;
		}
		if (slot == "utility1") {
			if (_utility1 != null) {
				_sharedInfo._items.Add(_utility1);
			}
			_utility1 = null;
		}
		if (slot == "utility2") {
			if (_utility2 != null) {
				_sharedInfo._items.Add(_utility2);
			}
			_utility2 = null;
		}
		if (slot == "utility3") {
			if (_utility3 != null) {
				_sharedInfo._items.Add(_utility3);
			}
			_utility3 = null;
		}
	}
	
	public void EquipItem(Item item, string slot)
	{
		// A null item clears the slot instead.
		if (item == null) {
			UnequipItem (slot);
			return;
		}
		
		slot = slot.ToLower ();
		
		// Each branch matches only the exact runtime type, so the slot name must belong to that
		// type's group for anything to be worn.
		if (item.GetType () == typeof(Armor)) {
			Armor armor = (Armor)item;
			// The new values are added first and the old piece's are subtracted after. For
			// example, armor 5, old arms 2 and new arms 3 gives 5 + 3 − 2 = 6.
			_attributes.armor = _attributes.armor + armor._armorValues;
			if (slot == "arms") {
				if (_arms != null) {
					_attributes.armor = _attributes.armor - _arms._armorValues;
					_sharedInfo._items.Add (_arms);
				}
				_arms = armor;
			}
			if (slot == "body") {
				if (_body != null) {
					_attributes.armor = _attributes.armor - _body._armorValues;
					_sharedInfo._items.Add (_body);
				}
				_body = armor;
			}
			if (slot == "legs") {
				if (_legs != null) {
					_attributes.armor = _attributes.armor - _legs._armorValues;
					_sharedInfo._items.Add (_legs);
				}
				_legs = armor;
			}
		} 
		// Weapons and utilities change no stats; a swap only returns the displaced item to the
		// shared list.
		if (item.GetType () == typeof(Weapon)) {
			Weapon weapon = (Weapon)item;
			if (slot == "weapon1") {
				if (_weapon1 != null) {
					_sharedInfo._items.Add (_weapon1);
				}
				_weapon1 = weapon;
			}
			if (slot == "weapon2") {
				if (_weapon2 != null) {
					_sharedInfo._items.Add (_weapon2);
				}
				_weapon2 = weapon;
			}
			if (slot == "weapon3") {
				if (_weapon3 != null) {
					_sharedInfo._items.Add (_weapon3);
				}
				_weapon3 = weapon;
			}
		}
		if (item.GetType () == typeof(Utility)) {
			Utility utility = (Utility)item;

			if (slot == "utility1") {
				if (_utility1 != null) {
					_sharedInfo._items.Add (_utility1);
				}
				_utility1 = utility;
			}
			if (slot == "utility2") {
				if (_utility2 != null) {
					_sharedInfo._items.Add (_utility2);
				}
				_utility2 = utility;
			}
			if (slot == "utility3") {
				if (_utility3 != null) {
					_sharedInfo._items.Add (_utility3);
				}
				_utility3 = utility;
			}
		}
		// Runs after any branch. Item defines no Equals, so this removes the first list entry that
		// is this same object, and does nothing if it is absent.
		_sharedInfo._items.Remove (item);
	}
	
	/// <summary>
	/// Only components where the shot exceeds armor count. For example, shot ballistic 10 and
	/// thermal 3 against armor 4 and 5 gives 6 + 0 = 6.
	/// </summary>
	public int CalculateDamageRecieved(DamageTypes shot)
	{
		return shot.CalculateTotalDifferenceAsSingleNumber (_attributes.armor);
	}
}
