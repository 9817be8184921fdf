/// <summary>
/// An equippable item with its own ammo count, which GetAmmoRemainingDisplay reads.
/// </summary>
public class Utility : Item{
	public int _ammoRemaining;
	public string _itemDisplayText;	// item-specific stuff that the Item Bar can grab.
	public int _projectileSpeed;
	public string _projectileGraphic;
	public string _soundWhenFired;
	public string _soundWhenHit;
	public int _aoeRange;   // 0 for none
	public string _animationOnHit;
	public string _particlesOnCharging;
	public string _particlesOnHit;
	public string _particlesOnProjectile;
	public bool _targetsAlly = true;
}
