/// <summary>
/// Equippable item whose damage-type values are added to a character's armor totals when worn and
/// subtracted when removed.
/// </summary>
public class Armor : Item {
	public DamageTypes _armorValues = new DamageTypes();
}
