/*
 * Builds a new Buff for a given name by comparing it against fixed, case-sensitive names. Each
 * matching block sets stat changes, a duration in turns, an icon key and display text. An optional
 * source character modifies the result: a medbot source adds about half again to each amount, and
 * a mechanic source triples the duration once every block has run. A name with no block returns a
 * Buff carrying only that name. The blocks after the debuff marker use negative amounts.
 */
using UnityEngine;

public static class BuffFactory
{
	public static Buff GetBuff(string name, CharacterInBattle sourceCharacter = null)
	{
		// Each call makes its own Buff. Amounts are added onto whatever that new Buff starts with,
		// so repeated calls never accumulate.
		Buff buff = new Buff();

		buff._name = name;

		if(name == "Small Medkit")
		{
			buff._attributesModified.curHitPoints += 30;
			// A medbot bonus is applied only when a source is given. For example, a Small Medkit
			// from a medbot heals 30 + 15 = 45.
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.curHitPoints += 15;
			}
			// A zero duration marks an instant heal, and because the mechanic step multiplies, it
			// stays at 0.
			buff._durationTurns = 0;
		}

		if(name == "Medkit")
		{
			buff._attributesModified.curHitPoints += 50;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.curHitPoints += 25;
			}
			buff._durationTurns = 0;
		}

		if(name == "Heavy Medkit")
		{
			// From a medbot, a Heavy Medkit heals 85 + 43 = 128.
			buff._attributesModified.curHitPoints += 85;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.curHitPoints += 43;
			}
			buff._durationTurns = 0;
		}

		if(name == "Nanogenes")
		{
			buff._attributesModified.curHitPoints += 20;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.curHitPoints += 10;
			}
			// Nanogenes is the only heal here that lasts several turns. From a mechanic it lasts 3
			// × 3 = 9 turns.
			buff._durationTurns = 3;
		}

		if(name == "Heat Sink")
		{
            buff._attributesModified.armor.thermal += 30;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.thermal += 15;
			}
            buff._durationTurns = 3;
			buff._buffIcon = "thermalArmorBuff";
            buff._displayText = "Armor Up";
		}

		if(name == "Shield Wall")
		{
            buff._attributesModified.armor.ballistic += 30;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.ballistic += 15;
			}
            buff._durationTurns = 3;
			buff._buffIcon = "ballisticArmorBuff";
            buff._displayText = "Armor Up";
		}

		if(name == "Gas Mask")
		{
            buff._attributesModified.armor.chemical += 30;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.chemical += 15;
			}
            buff._durationTurns = 3;
			buff._buffIcon = "chemicalArmorBuff";
            buff._displayText = "Armor Up";
		}

		if(name == "Lead Shield")
		{
            buff._attributesModified.armor.nuclear += 30;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.nuclear += 15;
			}
            buff._durationTurns = 3;
			buff._buffIcon = "nuclearArmorBuff";
            buff._displayText = "Armor Up";
		}

		if(name == "Diffuser")
		{
            // The strongest armor buffs trade duration for size: +100, or +150 from a medbot, for
            // a single turn.
            buff._attributesModified.armor.thermal += 100;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.thermal += 50;
			}
            buff._durationTurns = 1;
			buff._buffIcon = "thermalArmorBuff";
            buff._displayText = "Armor Up";
		}

		if(name == "Neutralizer")
		{
            buff._attributesModified.armor.chemical += 100;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.chemical += 50;
			}
            buff._durationTurns = 1;
			buff._buffIcon = "chemicalArmorBuff";
            buff._displayText = "Armor Up";
		}

		if(name == "Magnetic Field")
		{
            buff._attributesModified.armor.ballistic += 100;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.ballistic += 50;
			}
            buff._durationTurns = 1;
			buff._buffIcon = "ballisticArmorBuff";
            buff._displayText = "Armor Up";
		}

		// Aegis changes no stat in this method. It sets only a duration of 999 turns, which a
		// mechanic source raises to 2997.
		if(name == "Aegis")
		{
            buff._durationTurns = 999;
			buff._buffIcon = "ballisticArmorBuff";
            buff._displayText = "Aegis";
		}

		if(name == "Plutonium Isotope")
		{
			buff._weaponModified.nuclear += 10;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._weaponModified.nuclear += 5;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "nuclearWeaponBuff";
            buff._displayText = "Attack Up";
		}

		if(name == "Igniter")
		{
			buff._weaponModified.thermal += 10;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._weaponModified.thermal += 5;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "thermalWeaponBuff";
            buff._displayText = "Attack Up";
		}

		if(name == "Explosive Rounds")
		{
			buff._weaponModified.ballistic += 10;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._weaponModified.ballistic += 5;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "ballisticWeaponBuff";
            buff._displayText = "Attack Up";
		}

		if(name == "Catalyst")
		{
			buff._weaponModified.chemical += 10;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._weaponModified.chemical += 5;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "chemicalWeaponBuff";
            buff._displayText = "Attack Up";
		}

		if(name == "Scope")
		{
			// This is a fraction rather than a flat amount: +0.3, or +0.45 from a medbot.
			buff._weaponPercentModified += .3f;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._weaponPercentModified += .15f;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "allWeaponBuff";
            buff._displayText = "Attack Up";
		}

		// Cluster Shot, Accelerator, Ammo Pack, Retaliation, Full Retaliation and DeathBlow set no
		// stat change here, only a duration, an icon key and display text.
		if(name == "Cluster Shot")
		{
            buff._durationTurns = 3;
			buff._buffIcon = "multiShotBuff";
            buff._displayText = "Multi Shot";
		}

		if(name == "Accelerator")
		{
            buff._durationTurns = 3;
			buff._buffIcon = "allWeaponBuff";
            buff._displayText = "Attack Up";
		}

		if(name == "Ammo Pack")
		{
            buff._durationTurns = 3;
			buff._buffIcon = "multiShotBuff";
            buff._displayText = "Multi Shot";
		}

		if(name == "Stim Pack")
		{
			// Maximum and current hit points rise together, so the gain is usable straight away:
			// 100, or 150 from a medbot.
			buff._attributesModified.maxHitPoints += 100;
			buff._attributesModified.curHitPoints += 100;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.maxHitPoints += 50;
				buff._attributesModified.curHitPoints += 50;
			}
            buff._durationTurns = 3;
            // Stim Pack sets no _buffIcon, so that field keeps its starting value.
            buff._displayText = "Max HP Up";
		}

		if(name == "Speed Boost")
		{
			buff._attributesModified.speed += 5;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.speed += 3;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "speedBuff";
            buff._displayText = "Speed Up";
		}

		if(name == "Adrenaline Boost")
		{
			buff._attributesModified.speed += 10;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.speed += 5;
			}
            buff._durationTurns = 1;
			buff._buffIcon = "speedBuff";
            buff._displayText = "Speed Up";
		}

		if(name == "Burning Armor")
		{
			buff._returnDamage.thermal += 20;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._returnDamage.thermal += 10;
			}
            buff._durationTurns = 3;
			buff._buffIcon = "thermalArmorBuff";
            buff._displayText = "Return Damage";
		}

		if(name == "Shadow Armor")
		{
			buff._returnDamage.nuclear += 20;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._returnDamage.nuclear += 10;
			}
            // Shadow Armor lasts 99 turns, or 297 turns from a mechanic.
            buff._durationTurns = 99;
			buff._buffIcon = "nuclearArmorBuff";
            buff._displayText = "Return Damage";
		}

		if(name == "Phasing")
		{
            buff._durationTurns = 3;
			buff._buffIcon = "nuclearArmorBuff";
            buff._displayText = "Phasing";
			// Phasing is the only name that sets either of these two flags, and it sets both of
			// them.
			buff._isPhased = true;
			buff._isPhasingBuff = true;
		}

		if(name == "Retaliation")
		{
            buff._durationTurns = 4;
			buff._buffIcon = "thermalWeaponBuff";
            buff._displayText = "Retaliation";
		}

		if(name == "Full Retaliation")
		{
            buff._durationTurns = 4;
			buff._buffIcon = "multiShotBuff";
            buff._displayText = "Full Retaliation";
		}

		// The match needs "DeathBlow" with a capital B, even though the display text reads
		// "Deathblow".
		if(name == "DeathBlow")
		{
            buff._durationTurns = 99;
			buff._buffIcon = "allWeaponBuff";
            buff._displayText = "Deathblow";
		}


		/*
		*	BUFF DEBUFFS
		*/
		if(name == "Goo Bomb")
		{
			// Debuffs follow the same pattern as buffs, but subtract, and a medbot source deepens
			// them. For example, Goo Bomb from a medbot lowers speed by 8.
			buff._attributesModified.speed -= 5;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.speed -= 3;
			}
            buff._durationTurns = 1;
			buff._buffIcon = "speedDebuff";
            buff._displayText = "Speed Down";
		}

		if(name == "Piercing Round")
		{
			buff._attributesModified.armor.ballistic -= 20;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.ballistic -= 10;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "ballisticArmorDebuff";
            buff._displayText = "Armor Down";
		}

		if(name == "Thermal Fuel")
		{
			buff._attributesModified.armor.thermal -= 20;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.thermal -= 10;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "thermalArmorDebuff";
            buff._displayText = "Armor Down";
		}

		if(name == "Compound A")
		{
			buff._attributesModified.armor.chemical -= 20;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._attributesModified.armor.chemical -= 10;
			}
            buff._durationTurns = 2;
			buff._buffIcon = "chemicalArmorDebuff";
            buff._displayText = "Armor Down";
		}

		if(name == "Smoke Bomb")
		{
			// Smoke Bomb assigns its value rather than adding to it, so it starts at exactly -0.3
			// and reaches -0.45 from a medbot.
			buff._weaponPercentModified = -.3f;
			if(sourceCharacter != null && sourceCharacter._isMedbot){
				buff._weaponPercentModified -= .15f;
			}
            buff._durationTurns = 1;
			buff._buffIcon = "allWeaponDebuff";
            buff._displayText = "Attack Down";
		}

		if(name == "Lamp Debuff")
		{
			// Lamp Debuff has no medbot check, so every source lowers all four armor types by 15
			// for one turn.
			buff._attributesModified.armor.chemical -= 15;
			buff._attributesModified.armor.ballistic -= 15;
			buff._attributesModified.armor.thermal -= 15;
			buff._attributesModified.armor.nuclear -= 15;
            buff._durationTurns = 1;
			buff._buffIcon = "ballisticArmorDebuff";
            buff._displayText = "Armor Down";
		}

		// The mechanic step runs after every block, debuffs included, and it stacks with the
		// medbot bonus. For example, a Speed Boost from a source that is both gives +8 speed for 6
		// turns.
		if(sourceCharacter != null && sourceCharacter._isMechanic){ //increase duration
			buff._durationTurns *= 3;
		}

		return buff;
	}
}
