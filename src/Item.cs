/*
 * Base item record with name, type, slot and price, extended by weapons, utilities and armor.
 * IsEquippableBy decides whether a class may use the item. Weapon types defer to the weapon's own
 * class list. Other types follow a fixed per-class allow list, and classes without a branch accept
 * any non-weapon item. GetAmmoRemainingDisplay gives ammo text only for exact Weapon or Utility
 * instances.
 */
using System.Linq;

public class Item {
	public string _name;
	public string _description;
	public ItemType _type;
	public ItemSlot _slot;
	public int _creditsValue;
	
	public bool IsEquippableBy(PlayerClass pc)
	{
		// An item with a weapon type is cast to Weapon, so it must be a Weapon instance or the
		// cast throws InvalidCastException.
		if (_type == ItemType.LightWeapon || _type == ItemType.MediumWeapon || _type == ItemType.HeavyWeapon) {
			return ((Weapon)this)._useableByPlayerClass.Contains (pc);
		} 
		// For Initial only Mech passes, so an Exoskeleton returns false.
		if (PlayerClass.Initial == pc) {
			if (_type == ItemType.Mech) {
				return true;
			}
			return false;
		}
		if (PlayerClass.Ranger == pc) {
			if (_type == ItemType.Nanofiber || _type == ItemType.Exoskeleton || _type == ItemType.Debuff) {
				return true;
			}
			return false;
		}
		if (PlayerClass.Cyborg == pc) {
			if (_type == ItemType.Exoskeleton || _type == ItemType.Plated || _type == ItemType.ArmorBuff
				|| _type == ItemType.WeaponBuff
				|| _type == ItemType.SpeedBuff || _type == ItemType.Heal) {
				return true;
			}
			return false;
		}
		if (PlayerClass.Technologist == pc) {
			if (_type == ItemType.Nanofiber || _type == ItemType.Shield || _type == ItemType.Heal || _type == ItemType.ArmorBuff || _type == ItemType.WeaponBuff
				|| _type == ItemType.SpeedBuff
				|| _type == ItemType.Debuff) {
				return true;
			}
			return false;
		}
		if (PlayerClass.Medbot == pc) {
			if (_type == ItemType.Plated || _type == ItemType.Mech || _type == ItemType.Heal || _type == ItemType.ArmorBuff || _type == ItemType.WeaponBuff
				|| _type == ItemType.SpeedBuff
				|| _type == ItemType.Debuff) {
				return true;
			}
			return false;
		}
		if (PlayerClass.Mechanic == pc) {
			if (_type == ItemType.Nanofiber || _type == ItemType.Exoskeleton || _type == ItemType.Heal || _type == ItemType.ArmorBuff || _type == ItemType.WeaponBuff
				|| _type == ItemType.SpeedBuff
				|| _type == ItemType.Debuff) {
				return true;
			}
			return false;
		}
		if (PlayerClass.Spreadbot == pc) {
			if (_type == ItemType.Exoskeleton || _type == ItemType.Plated) {
				return true;
			}
			return false;
		}
		// A class with no branch above may equip any non-weapon item.
		return true;
	}
	
	public string GetAmmoRemainingDisplay()
	{
		string ammoRemainingText = string.Empty;
		// Exact type comparison, so armor or any subclass of Weapon or Utility yields an empty
		// string.
		if (this.GetType () == typeof(Weapon)) {
			ammoRemainingText = ((Weapon)this)._ammoRemaining.ToString();
		}
		if (this.GetType () == typeof(Utility)) {
			ammoRemainingText = ((Utility)this)._ammoRemaining.ToString();
		}
		return ammoRemainingText;
	}
}
