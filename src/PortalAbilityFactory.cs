/*
 * Builds a PortalAbility by name. Barrage fires a 50-damage, fully ballistic rocket weapon at
 * enemies, and Full Aegis fires an Aegis utility at allies. Any other name yields an ability with
 * only its name set.
 */
using UnityEngine;
using System.Linq;

public static class PortalAbilityFactory {
	public static PortalAbility GetAbility(string name) {
		PortalAbility portalAbility = new PortalAbility();

		portalAbility._name = name;

		if (name == "Barrage") {
			portalAbility._description = "50 Ballistic damage to each enemy";
			portalAbility._targetAllies = false;
			Weapon w = new Weapon(); 
			w._baseDamage = 50; 
			w._percentOfDamage = new DamageTypes{ ballistic = 100 };
			w._projectileGraphic = "MissileWithSmoke";
			w._projectileSpeed = 10;
			w._soundWhenFired = "RocketLauncher";
			w._soundWhenHit = "RocketLauncherImpact";
			w._particlesOnProjectile = "Rocket";
			w._particlesOnHit = "RocketHit";
			portalAbility._itemsFired = w;
		}

		// Only the utility's speed and name are set here; all its other fields keep the Utility
		// constructor's values.
		if (name == "Full Aegis") {
			portalAbility._description = "Protects all allies from the next hit";
			portalAbility._targetAllies = true;
			Utility u = new Utility();
			u._projectileSpeed = 30;
			u._name = "Aegis";
			portalAbility._itemsFired = u;
		}

		return portalAbility;
	}
}
