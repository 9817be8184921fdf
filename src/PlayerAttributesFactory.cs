/*
 * Holds the fixed lookup tables for player classes: starting hit points and speed, parsing a class
 * name, and the text for each class's special rule, loadout, armor types and background.
 * GetPlayerClass turns a string into the PlayerClass that the other methods take. Each method is a
 * run of separate if statements, so an unlisted class falls through to an empty string or an
 * Attributes left as constructed.
 */
using UnityEngine;
using System.Linq;

public static class PlayerAttributesFactory {

	/// <summary>
	/// Initial is special: a named starting character gets its own stats, a null or empty name gets
	/// 999 hit points and speed 1, and any other name keeps the constructed values. For example,
	/// Mech gives 150 maximum and 150 current hit points with speed 8.
	/// </summary>
	public static Attributes GetInitialAttributes(PlayerClass playerClass, string name = "") {
		Attributes attributes = new Attributes();

		// The checks are not chained with else, but each compares against a different enum value,
		// so at most one class branch runs.
		if (playerClass == PlayerClass.Cyborg) { attributes.maxHitPoints = 120; attributes.speed = 17; }
		if (playerClass == PlayerClass.Mech) { attributes.maxHitPoints = 150; attributes.speed = 8; }
		if (playerClass == PlayerClass.Medbot) { attributes.maxHitPoints = 140; attributes.speed = 10; }
		if (playerClass == PlayerClass.Ranger) { attributes.maxHitPoints = 130; attributes.speed = 11; }
		if (playerClass == PlayerClass.Technologist) { attributes.maxHitPoints = 90; attributes.speed = 10; }
		if (playerClass == PlayerClass.Mechanic) { attributes.maxHitPoints = 110; attributes.speed = 12; }
		if (playerClass == PlayerClass.Spreadbot) { attributes.maxHitPoints = 130; attributes.speed = 10; }
		if (playerClass == PlayerClass.Initial) {
			if (string.IsNullOrEmpty(name)) { attributes.maxHitPoints = 999; attributes.speed = 1; }
			// Names are compared case-sensitively here, unlike GetPlayerClass, so "asher" falls
			// through to the constructed values.
			if (name == "Asher") { attributes.maxHitPoints = 75; attributes.speed = 7; }
			if (name == "Zaine") { attributes.maxHitPoints = 60; attributes.speed = 9; }
			if (name == "Adara") { attributes.maxHitPoints = 85; attributes.speed = 8; }
			if (name == "Kailyn") { attributes.maxHitPoints = 60; attributes.speed = 8; }
		}

		// Every unit starts at full health, whichever branch set the maximum.
		attributes.curHitPoints = attributes.maxHitPoints;

		return attributes;
	}

	/// <summary>
	/// Matches case-insensitively against lowercase class names; anything unmatched, including
	/// "initial", returns Initial. A null string throws on ToLower.
	/// </summary>
	public static PlayerClass GetPlayerClass(string pc) {
		PlayerClass playerClass = PlayerClass.Initial;

		if (pc.ToLower() == "mech") { playerClass = PlayerClass.Mech; }
		if (pc.ToLower() == "cyborg") { playerClass = PlayerClass.Cyborg; }
		if (pc.ToLower() == "medbot") { playerClass = PlayerClass.Medbot; }
		if (pc.ToLower() == "ranger") { playerClass = PlayerClass.Ranger; }
		if (pc.ToLower() == "technologist") { playerClass = PlayerClass.Technologist; }
		if (pc.ToLower() == "mechanic") { playerClass = PlayerClass.Mechanic; }
		if (pc.ToLower() == "spreadbot") { playerClass = PlayerClass.Spreadbot; }

		return playerClass;
	}

	/// <summary>
	/// Short text for the class's special rule; Initial and unlisted classes get an empty string.
	/// </summary>
	public static string GetPlayerClassSpecialDescription(PlayerClass pc) {
		if (pc == PlayerClass.Mech) { return "Can fire twice"; }
		if (pc == PlayerClass.Technologist) { return "Take no damage from the first shot in a fight"; }
		if (pc == PlayerClass.Cyborg) { return "Take 2 actions when friend or foe drops below 10% health"; }
		if (pc == PlayerClass.Ranger) { return "150% damage for all weapons"; }
		if (pc == PlayerClass.Medbot) { return "150% potency of all utilities"; }
		if (pc == PlayerClass.Spreadbot) { return "Weapon shots hit all enemies"; }
		if (pc == PlayerClass.Mechanic) { return "Triple duration of all utilities"; }

		return string.Empty;
	}

	/// <summary>
	/// Weapon and utility slot makeup per class as text; empty for Initial and unlisted classes.
	/// </summary>
	public static string GetPlayerClassLoadoutDescription(PlayerClass pc) {
		if (pc == PlayerClass.Mech) { return "Medium/Heavy Weapon x 3"; }
		if (pc == PlayerClass.Technologist) { return "Light/Heavy/Tech Weapon x 2, Any Utility x 1"; }
		if (pc == PlayerClass.Cyborg) { return "Light/Medium Weapon x 1, Ally Utility x 2"; }
		if (pc == PlayerClass.Ranger) { return "Light/Medium/Heavy Weapon x 2, Offensive Utility x 1"; }
		if (pc == PlayerClass.Medbot) { return "Light Weapon x 1, Any Utility x 2"; }
		if (pc == PlayerClass.Spreadbot) { return "Light/Medium Weapon x 3"; }
		if (pc == PlayerClass.Mechanic) { return "Any Utility x 3"; }

		return string.Empty;
	}

	/// <summary>
	/// Armor type names the class may equip, joined by a comma and a space; empty for Initial and
	/// unlisted classes.
	/// </summary>
	public static string GetPlayerClassEquippableArmorTypes(PlayerClass pc) {
		if (pc == PlayerClass.Mech) { return "Mech"; }
		if (pc == PlayerClass.Technologist) { return "Nanofiber, Shield"; }
		if (pc == PlayerClass.Cyborg) { return "Exoskeleton, Plate"; }
		if (pc == PlayerClass.Ranger) { return "Nanofiber, Exoskeleton"; }
		if (pc == PlayerClass.Medbot) { return "Plate, Mech"; }
		if (pc == PlayerClass.Spreadbot) { return "Exoskeleton, Plate"; }
		if (pc == PlayerClass.Mechanic) { return "Nanofiber, Exoskeleton"; }

		return string.Empty;
	}

	/// <summary>
	/// Long background text per class, built by concatenating string pieces; empty when no class
	/// matches.
	/// </summary>
	public static string GetPlayerClassDescription(PlayerClass pc) {
		if (pc == PlayerClass.Mech) { return "Mechs are oversized piloted robots with huge armor and weapon " +
			"capabilities.  This comes at a hefty price though, and they can't equip the smaller weapons " +
				"and armor or any utilities."; 

	}
		if (pc == PlayerClass.Technologist) { return "Technologists are a secret sect of people that " +
			"have the knowledge on how to use the most dangerous equipment. Want to use a small nuclear " +
				"bomb?  Or a shield that can stop a railgun cold?  These are the guys to talk to. They " +
				"are often found using utilities when the big weapons aren't needed."; 

	}
		if (pc == PlayerClass.Cyborg) { return "Cyborgs are humans that have been so enhanced with " +
			"robotics that their reflexes are legendary.  They can move almost twice as fast as most " +
				"other units on the field, equally adept at upgrading the team with utilities and dishing " +
				"out some damage. Versatile and well rounded."; 

	}
		if (pc == PlayerClass.Ranger) { return "Rangers are the special forces unit that has had " +
			"tremendous training and is highly skilled with all types of weapons.  They know how to get " +
				"extra damage out of each shot. They can also weaken enemy units with a variety of utilities."; 

		}
		if (pc == PlayerClass.Medbot) { return "Medbots are smaller heavily armored piloted robots. While " +
			"they do have a slot for a small weapon, they forgo the heavier weapons to focus mainly on utilities. " +
				"They can use any utility and thanks to the sophisticated robotics can increase the potency of any of them."; 

	}
		if (pc == PlayerClass.Spreadbot) { return "Spreadbots are small lightly armored tanks with highly " +
			"advanced targeting and weapons systems.  With their replication technology a single round of " +
				"ammo is fired off at several enemies at once.  Unfortunately this hasn't been perfected for " +
				"the largest weapons, and it leaves no room for utilities."; 

	}
		if (pc == PlayerClass.Mechanic) { return "Mechanics are the utility masters.  They cannot use any " +
			"weapons but they can use any utility there is.  Thanks to their innate knack for tinkering, they " +
				"can also get utilities to last far longer than usual."; 

	}

		return string.Empty;
	}
}
