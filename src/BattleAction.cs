/*
 * Drives one projectile in battle from launch to impact. SetData fills it from the fired Weapon or
 * Utility and its targets. SetPosition then moves it to the firing point and sets its delay,
 * reading the sound and global data that SetData stored. Each Update counts down the fire sound,
 * the firing delay and any charging particles before steering the sprite toward the target.
 * OnTriggerEnter2D applies damage, buffs and their follow-up effects when the target is touched,
 * then destroys the projectile. Retaliation, death-blow and lamp effects spawn cloned projectiles
 * that go through the same SetData and Update path.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BattleAction:MonoBehaviour
{
	public GameObject _projectileTarget;
	/// <summary>
	/// Movement in world units per second, taken from the item's projectile speed in SetData.
	/// </summary>
	private float _speed = 1.0f;
	/// <summary>
	/// Seconds to wait before the projectile moves; SetPosition overwrites it with the animation's
	/// time to fire.
	/// </summary>
	public float _delayTime = 1.0f;
	/// <summary>
	/// Lets the particle setup in Update run only on the first frame after the delay reaches zero.
	/// </summary>
	private bool _firstAfterDelayTime = true;
	public CharacterInBattle _sourceCharacter;
	
	private BattleManager _battleManager;

	private Item _itemFired;
	public List<CharacterInBattle> _aoeTargets;

	public GameObject _battleAnimationPrefab;

	private string _soundWhenFired;
	private bool _soundWhenFiredPlayed;
	/// <summary>
	/// Countdown to the fire sound: the delay minus the sound's windup, so the windup ends as the
	/// shot leaves. For example, a 1.0 delay and a 0.3 windup start the sound after 0.7 seconds.
	/// </summary>
	private float _soundWhenFiredStartTime;
	private DamageTypes _projectileDamage;	
	/// <summary>
	/// Fraction passed with the main target's damage; copies use 0, 1 or this same value depending
	/// on how they are spawned.
	/// </summary>
	private float _percentDamageDone;
	/// <summary>
	/// Set only for a Utility, whose name becomes the buff applied to the main target on impact.
	/// </summary>
	private string _buffName;

	/// <summary>
	/// Taken from the charging particle system's duration; Update holds the projectile still until
	/// this reaches zero.
	/// </summary>
	private float _chargingDelayTime;
	
	private GameObject _globalDataGO;

	private ParticleSystem _particleSystem;
	private UpdateLineRenderer _updateLineRenderer;
	private string _particlesOnProjectile;
	private string _particlesOnCharging;




	/// <summary>
	/// Places the projectile at the firing point and sets its delay from the animation data. It
	/// reads _soundWhenFired and _globalDataGO, so SetData must run first. A null animation leaves
	/// the position and delay as SetData left them.
	/// </summary>
	public void SetPosition(BattleFireAnimation bfa,CharacterInBattle sourceCharacter)
	{
		if (bfa == null)
			return;

		
		_delayTime = bfa.timeToFire;
		_soundWhenFiredStartTime = _delayTime;

		if (!string.IsNullOrEmpty (_soundWhenFired))
		{
			// Recomputed here because the delay just changed; the value from SetData used the old
			// delay.
			_soundWhenFiredStartTime -= 
				_globalDataGO.GetComponent<SoundFactory> ().GetSoundWindupTime (_soundWhenFired);
		}


		Camera c = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
	
		Vector3 vec = c.WorldToScreenPoint(sourceCharacter.transform.localPosition);
		float charEulerZ = sourceCharacter.transform.localRotation.eulerAngles.z;
		// The pixel offset, with y negated, is rotated by the source character's z angle so the
		// muzzle point turns with the character.
		Vector2 offsetWithRotation = Utils.GetRotationOffsetFromCharacter (charEulerZ, bfa.xPixelOffset, -bfa.yPixelOffset);

		vec += (Vector3)offsetWithRotation;
		this.transform.localPosition = c.ScreenToWorldPoint (vec);

		// The line renderer exists only after SetParticles has run, so on a fresh projectile this
		// step is skipped.
		if (_updateLineRenderer)
		{
			_updateLineRenderer.SetPosition (this.transform.localPosition, _projectileTarget.transform.localPosition);
		}
	}


	/// <summary>
	/// Copies the item's damage, sound, speed and particle names, puts the projectile on the source
	/// character and turns the source toward the target. A null aoeTargets becomes an empty list,
	/// so OnTriggerEnter2D can loop over it without a check.
	/// </summary>
	public void SetData(Item itemFired,CharacterInBattle targetCharacter,
		List<CharacterInBattle> aoeTargets,CharacterInBattle sourceCharacter,float percentDamageDone,
		DamageTypes damageModifiers)
	{
		_globalDataGO = GameObject.Find ("GlobalData");

		_itemFired = itemFired;
		_battleManager = GameObject.Find ("BattleManager").GetComponent<BattleManager> ();
		_projectileTarget = targetCharacter.gameObject;
		_sourceCharacter = sourceCharacter;
		_percentDamageDone = percentDamageDone;
		_aoeTargets = aoeTargets;

		if(_aoeTargets == null)
		{
			_aoeTargets = new List<CharacterInBattle>();
		}

		string projectileGraphic = null;

		//Get damage based on if Weapon or Utility
		if (itemFired.GetType () == typeof(Weapon))
		{
			Weapon weaponFired = (Weapon)itemFired;
			_projectileDamage = weaponFired.CalculateDamageOfShot ();
			// Damage modifiers are added only for weapons; a Utility leaves _projectileDamage
			// untouched.
			_projectileDamage += damageModifiers;
			_soundWhenFired = weaponFired._soundWhenFired;
			_speed = weaponFired._projectileSpeed;

			projectileGraphic = weaponFired._projectileGraphic;
			_particlesOnCharging = weaponFired._particlesOnCharging;
			_particlesOnProjectile = weaponFired._particlesOnProjectile;
		}
		if (itemFired.GetType () == typeof(Utility))
		{
			Utility utilityFired = (Utility)itemFired;
			_buffName = utilityFired._name;
			_soundWhenFired = utilityFired._soundWhenFired;
			_speed = utilityFired._projectileSpeed;

			projectileGraphic = utilityFired._projectileGraphic;
			_particlesOnCharging = utilityFired._particlesOnCharging;
			_particlesOnProjectile = utilityFired._particlesOnProjectile;
		}

		transform.position = sourceCharacter.transform.position;

		Sprite projectileSprite = _globalDataGO.GetComponent<ProjectileSpriteFactory>().GetData(projectileGraphic);
		GetComponent<SpriteRenderer> ().sprite = projectileSprite;

		// Uses the current _delayTime; SetPosition later recomputes this value with the
		// animation's delay.
		_soundWhenFiredStartTime = _delayTime;

		if (!string.IsNullOrEmpty (_soundWhenFired))
		{
			_soundWhenFiredStartTime -= 
				_globalDataGO.GetComponent<SoundFactory> ().GetSoundWindupTime (_soundWhenFired);
		}

		Vector3 lookPos;
		lookPos.x = targetCharacter.transform.position.x;
		lookPos.y = targetCharacter.transform.position.y;
		// Only x and y follow the target; z is fixed at -10 for LookAt.
		lookPos.z = -10;
		
		Utils.LookAt(sourceCharacter.transform,lookPos);
	}

	/// <summary>
	/// Runs once, on the first frame after the delay, from Update.
	/// </summary>
	void SetParticles()
	{
		if (!string.IsNullOrEmpty (_particlesOnProjectile))
		{
			GameObject particlesOnProjectilePrefab = 
				_globalDataGO.GetComponent<ParticlesFactory> ().GetData (_particlesOnProjectile);

			GameObject particlesOnProjectile = Instantiate (particlesOnProjectilePrefab);

			ParticleSystem system = particlesOnProjectile.GetComponent<ParticleSystem> ();
			if(system != null)
			{
				particlesOnProjectile.transform.SetParent (this.transform);
				// Sits 0.25 units below the projectile centre. Emission stays off until Update
				// enables it right after this call returns.
				particlesOnProjectile.transform.localPosition = new Vector3 (0.0f, -0.25f, 0.0f);
				_particleSystem = particlesOnProjectile.GetComponent<ParticleSystem> ();
				_particleSystem.enableEmission = false;
			}

			LineRenderer lineRenderer = particlesOnProjectile.GetComponent<LineRenderer> ();
			if(lineRenderer != null)
			{
				// Line-renderer effects are moved under Battle instead, so a prefab with both
				// components ends up there, stretched from the projectile to the target.
				particlesOnProjectile.transform.SetParent (GameObject.Find ("Battle").transform);
				_updateLineRenderer = particlesOnProjectile.GetComponent<UpdateLineRenderer> ();
				_updateLineRenderer.SetPosition (this.transform.localPosition, _projectileTarget.transform.localPosition);
			}
		}

		if (!string.IsNullOrEmpty (_particlesOnCharging))
		{
			GameObject particlesOnChargingPrefab = 
				_globalDataGO.GetComponent<ParticlesFactory> ().GetData (_particlesOnCharging);

			GameObject particlesOnCharging = Instantiate (particlesOnChargingPrefab);
			particlesOnCharging.transform.SetParent (GameObject.Find ("Battle").transform);
			particlesOnCharging.transform.position = this.transform.position;

			// This duration becomes a second wait before the projectile starts moving.
			_chargingDelayTime = particlesOnCharging.GetComponent<ParticleSystem> ().duration;
		}
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		// Only touching the intended target counts; all other colliders are ignored.
		if (collision.gameObject == _projectileTarget )
		{
			string soundWhenHit = null;
			if (_itemFired.GetType () == typeof(Weapon))
			{
				soundWhenHit = ((Weapon)_itemFired)._soundWhenHit;
			}
			if (_itemFired.GetType () == typeof(Utility))
			{
				soundWhenHit = ((Utility)_itemFired)._soundWhenHit;
			}
			_globalDataGO.GetComponent<MusicSFXManager> ().PlaySound (soundWhenHit);
			// True when the item has no hit sound; this is passed along to every GetHitByDamage
			// call below.
			bool overridePlaySound = string.IsNullOrEmpty (soundWhenHit);

			CharacterInBattle targetCharacter = _projectileTarget.GetComponent<CharacterInBattle>();
			targetCharacter.GetHitByDamage(_projectileDamage,_percentDamageDone, overridePlaySound);

			foreach(CharacterInBattle aoe in _aoeTargets)
			{
				if(aoe != null)
				{
					// Area targets always take the fixed 0.705 fraction, not _percentDamageDone.
					aoe.GetHitByDamage(_projectileDamage,0.705f, overridePlaySound);

					foreach(Buff cb in aoe._currentBuffs)
					{
						if(!cb._returnDamage.IsZero())
						{
							// Return damage from a buff goes back to the shooter at full fraction.
							_sourceCharacter.GetHitByDamage(cb._returnDamage,1.0f,true);
							_sourceCharacter.ShowBuffEffect("ReturnDamageHit");
						}

						if(cb._name == "Lamp")
						{
							// Sends a lamp debuff from the buffed character to the first enemy
							// named Swamp Boss.
							SetupLampDebuff(aoe,_battleManager.enemies.
								Find(x => x._name == "Swamp Boss"));
						}

						if(cb._name.Contains("DeathBlow") && aoe.IsDead)
						{
							string itemName;
							if(cb._name.Contains ("DeathBlow All"))
							{
								// The item name is the buff name minus its prefix: "DeathBlow All
								// Foo" and "DeathBlow Foo" both give "Foo".
								itemName = cb._name.Replace ("DeathBlow All ", string.Empty);
							}
							else
							{
								itemName = cb._name.Replace ("DeathBlow ", string.Empty);
							}

							Item deathBlowItem = _globalDataGO.GetComponent<ItemFactory> ().GetItem (itemName);


							if(cb._name.Contains ("DeathBlow All"))
							{
								// The All form fires the item from the dead character at every
								// member of the opposing side; the plain form fires it back at the
								// shooter.
								if(aoe.GetType() == typeof(PlayerInBattle))
								{
									foreach(EnemyInBattle enemy in _battleManager.enemies)
									{
										CopyWithNewItem (aoe, enemy,deathBlowItem);
									}
								}
								if(aoe.GetType() == typeof(EnemyInBattle))
								{
									foreach(PlayerInBattle player in _battleManager.players)
									{
										CopyWithNewItem (aoe, player,deathBlowItem);
									}
								}
							}
							else
							{
								CopyWithNewItem (aoe, _sourceCharacter,deathBlowItem);

							}


						}
					}
				}
			}

			if(!string.IsNullOrEmpty (_buffName))
			{
				targetCharacter.GetHitByBuff(BuffFactory.GetBuff(this._buffName,this._sourceCharacter));
			}

			
			foreach (Buff b in targetCharacter._currentBuffs)
			{
				if(!b._returnDamage.IsZero())
				{
					_sourceCharacter.GetHitByDamage(b._returnDamage,1.0f,true);
					_sourceCharacter.ShowBuffEffect("ReturnDamageHit");
				}

				if(b._name == "Lamp")
				{
					SetupLampDebuff(targetCharacter,_battleManager.enemies.
					                Find(x => x._name == "Swamp Boss"));
				}

				// Retaliation needs the target to have survived this hit. Plain Retaliation fires
				// back at the shooter; Full Retaliation fires at every opponent.
				if(targetCharacter.IsDead == false)
				{
					if (b._name == "Retaliation")
					{
						CopyForNewTarget (targetCharacter, _sourceCharacter);
					}
					if (b._name == "Full Retaliation")
					{
						if(targetCharacter.GetType() == typeof(PlayerInBattle))
						{
							foreach(EnemyInBattle enemy in _battleManager.enemies)
							{
								CopyForNewTarget (targetCharacter, enemy);
							}
						}
						if(targetCharacter.GetType() == typeof(EnemyInBattle))
						{
							foreach(PlayerInBattle player in _battleManager.players)
							{
								CopyForNewTarget (targetCharacter, player);
							}
						}
					}
				}

				if(b._name.Contains("DeathBlow") && targetCharacter.IsDead)
				{
					string itemName;
					if(b._name.Contains ("DeathBlow All"))
					{
						itemName = b._name.Replace ("DeathBlow All ", string.Empty);
					}
					else
					{
						itemName = b._name.Replace ("DeathBlow ", string.Empty);
					}

					Item deathBlowItem = _globalDataGO.GetComponent<ItemFactory> ().GetItem (itemName);

					if(b._name.Contains ("DeathBlow All"))
					{
						if(targetCharacter.GetType() == typeof(PlayerInBattle))
						{
							foreach(EnemyInBattle enemy in _battleManager.enemies)
							{
								CopyWithNewItem (targetCharacter, enemy,deathBlowItem);
							}
						}
						if(targetCharacter.GetType() == typeof(EnemyInBattle))
						{
							foreach(PlayerInBattle player in _battleManager.players)
							{
								CopyWithNewItem (targetCharacter, player,deathBlowItem);
							}
						}
					}
					else
					{
						CopyWithNewItem (targetCharacter, _sourceCharacter,deathBlowItem);
						
					}
				}
			}

			string particlesOnHit = null;

			if (_itemFired.GetType () == typeof(Weapon))
			{
				particlesOnHit = ((Weapon)_itemFired)._particlesOnHit;
			}

			if (_itemFired.GetType () == typeof(Utility))
			{
				particlesOnHit = ((Utility)_itemFired)._particlesOnHit;
			}

			if (!string.IsNullOrEmpty (particlesOnHit))
			{
				GameObject particlesOnHitPrefab = 
					_globalDataGO.GetComponent<ParticlesFactory> ().GetData (particlesOnHit);

				GameObject particlesOnHitGo = Instantiate (particlesOnHitPrefab);
				// Hit particles are parented to the target, so they follow it after the projectile
				// is gone.
				particlesOnHitGo.transform.SetParent (_projectileTarget.transform);
				particlesOnHitGo.transform.localPosition = Vector3.zero;
			}

			string animationOnHit = null;
			
			if (_itemFired.GetType () == typeof(Weapon))
			{
				animationOnHit = ((Weapon)_itemFired)._animationOnHit;
			}

			// Only weapons have a hit animation. It plays under the projectile's parent at the
			// target's position.
			if (!string.IsNullOrEmpty (animationOnHit))
			{
				GameObject animationOnHitObject = Instantiate (_battleAnimationPrefab);

				SpriteAnimation spriteAnim = animationOnHitObject.GetComponent<SpriteAnimation> ();
				spriteAnim.PlayOneShot (animationOnHit);

				animationOnHitObject.transform.localPosition = Vector3.zero;
				animationOnHitObject.transform.SetParent (transform.parent);
				animationOnHitObject.transform.position = _projectileTarget.transform.position;
			}

			Destroy (gameObject);
		}

	}
	
	// Update is called once per frame
	void Update()
	{
		// Once the target object is gone, the projectile removes itself.
		if(_projectileTarget == null)
		{
			Destroy (gameObject);
			return;
		}

		// With no enemies left, all timers and movement pause.
		if (_battleManager != null && _battleManager.enemies.Count == 0)
		{
			return;
		}

		if (!_soundWhenFiredPlayed)
		{
			_soundWhenFiredStartTime -= Time.deltaTime;
			
			if (_soundWhenFiredStartTime < 0.0f)
			{
				_globalDataGO.GetComponent<MusicSFXManager> ().PlaySound(_soundWhenFired);
				_soundWhenFiredPlayed = true;
			}
		}
		
		if(_delayTime>0)
		{
			_delayTime -= Time.deltaTime;
			return;
		}
		else
		{
			if (_firstAfterDelayTime)
			{
				SetParticles ();

				if (_particleSystem != null)
				{
					_particleSystem.enableEmission = true;
				}

				_firstAfterDelayTime = false;
			}
		}

		if (_chargingDelayTime > 0)
		{
			_chargingDelayTime -= Time.deltaTime;
			return;
		}

		GetComponent<SpriteRenderer>().enabled= true;
		
		Vector3 destination = _projectileTarget.transform.position;
		Vector2 direction = destination - transform.position;
		direction.Normalize ();
		
		// Direction is normalized, so each frame covers speed times frame time. For example, speed
		// 5 at 0.02 seconds moves 0.1 units.
		transform.position += Vector3.right*direction.x*Time.deltaTime*_speed;
		transform.position +=  Vector3.up*direction.y*Time.deltaTime*_speed;
		
		destination.z = -10;
		Utils.LookAt(transform, destination);
	}

	//Changes the source for the targeted unit only, used for retaliation
	private BattleAction CopyForNewTarget(CharacterInBattle newSource, CharacterInBattle newTarget)
	{

		// The clone gets a fresh area list and no damage modifiers, but keeps this projectile's
		// damage fraction.
		BattleAction battleAction = Instantiate (this);
		battleAction.transform.SetParent (GameObject.Find ("Battle").transform);
		
		battleAction.SetData (_itemFired, newTarget, new List<CharacterInBattle> (), newSource,_percentDamageDone,new DamageTypes());
		_globalDataGO.GetComponent<MusicSFXManager> ().PlaySound (battleAction._soundWhenFired);
		// Already played here, so the copy's Update doesn't play it again.
		battleAction._soundWhenFiredPlayed = true;
		return battleAction;
	}

	//Used for death blow
	private void CopyWithNewItem(CharacterInBattle newSource, CharacterInBattle newTarget,Item newItem)
	{
		// The death-blow copy deals full fraction 1.0 and, unlike the other copy helpers, is not
		// returned.
		BattleAction battleAction = Instantiate (this);
		battleAction.transform.SetParent (GameObject.Find ("Battle").transform);
		
		battleAction.SetData (newItem, newTarget, new List<CharacterInBattle> (), newSource,1.0f,new DamageTypes());
		_globalDataGO.GetComponent<MusicSFXManager> ().PlaySound (battleAction._soundWhenFired);
		battleAction._soundWhenFiredPlayed = true;
	}

	//Used for Swamp Lamp Debuff
	private BattleAction SetupLampDebuff(CharacterInBattle lamp, CharacterInBattle boss)
	{
		// The lamp copy carries the "Lamp Debuff" item with a 0 fraction. Its delay is reset to
		// one second instead of whatever it cloned.
		BattleAction battleAction = Instantiate (this);
		battleAction.transform.SetParent (GameObject.Find ("Battle").transform);

		Item lampItem = _globalDataGO.GetComponent<ItemFactory>().GetItem("Lamp Debuff");
		battleAction.SetData (lampItem, boss, new List<CharacterInBattle> (), lamp,0.0f,new DamageTypes());
		battleAction._delayTime = 1.0f;
		_globalDataGO.GetComponent<MusicSFXManager> ().PlaySound (battleAction._soundWhenFired);
		battleAction._soundWhenFiredPlayed = true;
		return battleAction;
	}
}
