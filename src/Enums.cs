/// <summary>
/// Declares the enumerations the game shares for character classes, equipment slots and item kinds,
/// difficulty, hacking puzzle tiles and directions, hit sounds, and menu selections. Each menu enum
/// starts with None, so its default value of 0 means nothing is chosen.
/// </summary>
public enum PlayerClass {
    Mech,
	Technologist,
	Cyborg,
	Ranger,
	Medbot,
	Spreadbot,
	Mechanic,
	Initial
}

public enum ItemSlot {
	Weapon,
	Utility,
	Arms,
	Body,
	Legs
}

public enum ItemType {
	LightWeapon,
	MediumWeapon,
	HeavyWeapon,
	Shield,
	Mech,
	Plated,
	Exoskeleton,
	Nanofiber,
	Heal,
	RemoveBuff,
	WeaponBuff,
	ArmorBuff,
	SpeedBuff,
	Debuff
}

public enum Difficulty {
	Easy,
	Normal,
	Hard,
	Story
}

public enum HackingTileShape {
	I,
	T,
	L,
	X,
	dot
}

public enum HackingDirection {
	Up,
	Down,
	Left,
	Right
}

public enum SoundTypeOnHit {
	Generic,
	Male,
	Female,
	Metal
}

public enum MenuOptionSelected { 
	None,
	Heal,
	Equip,
	Formation,
	ShopFor
}

public enum MenuUtilityTypeSelected {
	None,
	Offensive,
	Defensive,
	Heal
}

public enum MenuWeaponTypeSelected {
	None,
	Ballistic,
	Thermal,
	Chemical,
	Nuclear
}

public enum MenuArmorTypeSelected {
	None,
	Nanofiber,
	Exoskeleton,
	Plated,
	Mech,
	Shield
}
