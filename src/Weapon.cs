/*
 * Weapon item holding class restrictions, projectile and effect settings, and a percentage split
 * of damage by type. CalculateDamageOfShot turns base damage into integer damage per type.
 */
using System.Collections.Generic;

public class Weapon : Item {
	public int _ammoRemaining;
	public double _baseDamage;
	public DamageTypes _percentOfDamage = new DamageTypes();
	public List<PlayerClass> _useableByPlayerClass = new List<PlayerClass>();
	public int _aoeRange;
	public float _projectileSpeed;
	public string _projectileGraphic;
	public string _soundWhenFired;
	public string _soundWhenHit;
	public string _animationOnHit;
	public string _particlesOnCharging;
	public string _particlesOnHit;
	public string _particlesOnProjectile;


	// used for preparing the shot of a certain type.
	public DamageTypes CalculateDamageOfShot()
	{
		DamageTypes result = new DamageTypes();

		double damage = _baseDamage;
		// Base × percent × .01f plus .005, truncated. The .005 absorbs float error from .01f, so
		// base 40 at 25% gives 10, but halves are not rounded up: base 10 at 25% gives 2.
		result.ballistic = (int)(((damage * _percentOfDamage.ballistic) * .01f) + .005);
		result.chemical = (int)(damage * _percentOfDamage.chemical * .01f + .005);
		result.nuclear = (int)( damage * _percentOfDamage.nuclear * .01f  + .005);
		result.thermal = (int)( damage * _percentOfDamage.thermal * .01f + .005);

		return result;
	}
}
