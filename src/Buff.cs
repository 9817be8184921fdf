/*
 * Plain data for a modifier that changes attributes, weapon damage and return damage, either for a
 * number of turns or for good, with its icon and display text.
 */
using UnityEngine;

public class Buff {
	public string _name = string.Empty;
	public Attributes _attributesModified = new Attributes();
	public DamageTypes _weaponModified = new DamageTypes();
	public float _weaponPercentModified = 0.0f;
	public bool _isPhased = false;
	public bool _isPhasingBuff = false;
	public bool _lastsForever = false;
	public int _durationTurns = 0;
	public string _buffIcon = string.Empty;
	public string _displayText = string.Empty;
	public GameObject _buffIconObject;
	public DamageTypes _returnDamage = new DamageTypes();
}
