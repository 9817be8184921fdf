/*
 * Base behaviour for any character in battle: readiness to act, hit points and armor, timed buffs
 * with the stat changes they made, and the visuals for hits and death. UpdateCounter fills
 * _readyToMoveCounter toward 100 and IsReadyToMove reports a full counter. FinishMove ticks buffs
 * down and empties the counter. GetHitByDamage and GetHitByBuff apply incoming effects with
 * floating text, and RemoveBuff subtracts what GetHitByBuff added. Die starts a fade and shake
 * that LateUpdate and FixedUpdate carry on until the object is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CharacterInBattle : MonoBehaviour {
	[HideInInspector] public string _name;
	/// <summary>
	/// Readiness from 0 to 100; UpdateCounter fills it, and FinishMove or a Shock buff sets it to
	/// 0.
	/// </summary>
	[HideInInspector] public float _readyToMoveCounter;
	[HideInInspector] public int _position;
	[HideInInspector] public int _freeMove;

	[HideInInspector] public bool _isMedbot;
	[HideInInspector] public bool _isMechanic;
	[HideInInspector] public bool _isCyborg;

	[HideInInspector] public bool _justWentCriticalDamage;

	[HideInInspector] public bool _isDying;
	protected float _dyingTime = 1f;
	private float _currentTimeDead;

	[HideInInspector] public bool _doNotShowDeath;

	[HideInInspector] public DamageTypes _curWeaponModifiers = new DamageTypes();
	[HideInInspector] public Attributes _curAttributes = new Attributes();
	[HideInInspector] public List<Buff> _currentBuffs = new List<Buff>();
	/// <summary>
	/// Number of UpdateCounter calls still to skip; Ice Prison sets it to 10.
	/// </summary>
	private int _icePrisonCounter;

	private bool _freeMoveAdded;

	public GameObject movingTextPrefab;
	public GameObject buffIconPrefab;
	public GameObject buffAnimationPrefab;

	private Sprite _healthBarTexture;
	private Sprite _movementBarTexture;

	public SoundTypeOnHit _soundsOnHit;

	public float _intensityToShakeOnHit;
	public float _timeToShakeOnHit;
	private bool _isShaking;
	private float _currentTimeShaking;
	private float _numberOfFramesShaking;
	private Vector3 _initialPosition;

	private SpriteRenderer _spriteRenderer;

	private MusicSFXManager _musicSfxManager;
	private BuffAnimationFactory _buffAnimationFactory;

	/// <summary>
	/// Must run before Shake or the death fade, which use the sprite renderer and resting position
	/// stored here; shaking always returns the character to this position.
	/// </summary>
	protected void Initialize()
	{
		this._initialPosition = transform.localPosition;
		this._spriteRenderer = GetComponent<SpriteRenderer>();

		GameObject globalData = GameObject.Find("GlobalData");
		this._musicSfxManager = globalData.GetComponent<MusicSFXManager>();
		this._buffAnimationFactory = globalData.GetComponent<BuffAnimationFactory>();
	}

	public void AddFreeMoveOnce()
	{
		if (this._freeMoveAdded) {
			return;
		}
		this._freeMoveAdded = true;
		this._freeMove++;
	}

	protected void FixedUpdate()
	{
		this.Shake();
	}

	protected void LateUpdate()
	{
		if (this._isDying) {
			this._currentTimeDead += Time.deltaTime;
			// Destruction is put off while a child particle system is found; the check repeats
			// each frame.
			if (this._currentTimeDead > this._dyingTime)
			{
				ParticleSystem ps = GetComponentInChildren<ParticleSystem>();
				if (ps == null)
				{
					Destroy(this.gameObject);
				}
			}

			Color c = this._spriteRenderer.color;
			// Fades with elapsed time: with _dyingTime 1, alpha is 0.75 after 0.25 seconds.
			c.a = 1 - (this._currentTimeDead / this._dyingTime);
			this._spriteRenderer.color = c;
		}
	}

	/// <summary>
	/// Reading this has side effects. With the counter at 100, each read spends one free move if
	/// any are left; otherwise it clears the guard so AddFreeMoveOnce can grant another. Either way
	/// it returns true, and below 100 it changes nothing and returns false.
	/// </summary>
	public bool IsReadyToMove
	{
		get 
		{
			if (_readyToMoveCounter >= 100) 
			{
				if (this._freeMove > 0) {
					this._freeMove--;
					return true;
				}
				this._freeMoveAdded = false;
				return true;
			} 
			return false;
		}
	}

	public void Die() 
	{
		// Buff icons are separate objects, so they are removed even when the death itself isn't
		// shown.
		for (int i = 0; i < this._currentBuffs.Count; i++)
		{
			Destroy(this._currentBuffs[i]._buffIconObject);
		}

		if (this._doNotShowDeath) {
			return;
		}

		this._isShaking = true;
		this._isDying = true;
	}

	protected void Shake()
	{
		if (this._isShaking) {
			this._numberOfFramesShaking++;
			// The counter runs 1, 2, 3 and resets, so the sprite jumps to a new random offset
			// every third fixed step, within the shake intensity on each axis around the resting
			// position.
			if (this._numberOfFramesShaking > 2) {
				this._numberOfFramesShaking = 0;
				Vector3 pos = this._initialPosition;
				pos.x += Random.Range(-this._intensityToShakeOnHit, this._intensityToShakeOnHit);
				pos.y += Random.Range(-this._intensityToShakeOnHit, this._intensityToShakeOnHit);
				transform.localPosition = pos;
			}

			this._currentTimeShaking += Time.fixedDeltaTime;
			// While dying the shake never stops; it lasts until the object is destroyed.
			if (!this._isDying && this._currentTimeShaking >= this._timeToShakeOnHit) {
				this._isShaking = false;
				this._currentTimeShaking = 0;
				transform.localPosition = this._initialPosition;
			}
		}
	}

	/// <summary>
	/// Ends this character's move. Each buff ticks down one turn, and Nanogenes first heals by its
	/// hit point value, capped at the maximum. Expired buffs lose their icon, have their stat
	/// changes reverted through RemoveBuff and leave the list; i steps back so the next buff isn't
	/// skipped.
	/// </summary>
	public void FinishMove()
	{
		for (int i = 0; i < this._currentBuffs.Count; i++) {
			if (this._currentBuffs[i]._name == "Nanogenes") {
				this._curAttributes.curHitPoints += this._currentBuffs[i]._attributesModified.curHitPoints;
				if (this._curAttributes.curHitPoints > this._curAttributes.maxHitPoints) {
					this._curAttributes.curHitPoints = this._curAttributes.maxHitPoints;
				}
			}

			this._currentBuffs[i]._durationTurns--;
			if (this._currentBuffs[i]._durationTurns <= 0) {
				Destroy(this._currentBuffs[i]._buffIconObject);
				this.RemoveBuff(this._currentBuffs[i]);
				this._currentBuffs.RemoveAt(i);
				i--;
			}
		}

		this._readyToMoveCounter = 0;
	}

	public bool IsDead
	{
		// Dead at 0 hit points or fewer.
		get { return this._curAttributes.curHitPoints < 1; }
	}

	public void UpdateCounter()
	{
		// While Ice Prison holds, each call uses up one skipped step and leaves readiness as it
		// is.
		if (this._icePrisonCounter > 0) {
			this._icePrisonCounter--;
			return;
		}

		// With speed 10 this adds 5 per call, so a counter at 0 is full after 20 calls; the cap
		// below keeps it at 100.
		_readyToMoveCounter += _curAttributes.speed * 0.5f; //speed is over multiple turns so divide by two

		if (_readyToMoveCounter > 100) 
		{
			_readyToMoveCounter = 100;
		}
	}

	public void GetHitByDamage(DamageTypes damage, float percentDamageDone, bool playSound = true)
	{	
		// Null or zero damage returns before any text or sound.
		if (damage == null || damage.IsZero()) {
			return;
		}

		// Aegis absorbs the whole hit and is used up, its modifiers reverted. damageDone stays 0,
		// so "No Damage!" is shown.
		Buff aegis = this._currentBuffs.Find(x => x._name == "Aegis");
		if (aegis != null) {
			foreach (Buff buff in this._currentBuffs) {
				if (buff._name == "Aegis") {
					RemoveBuff(buff);
				}
			}
			this._currentBuffs.RemoveAll(x => x._name == "Aegis");
		}

		int damageDone = 0;

		if (aegis == null) {
			damageDone = damage.CalculateTotalDifferenceAsSingleNumber(this._curAttributes.armor);

			// The cast drops the fraction: 25 damage at 1.5 becomes 37.
			damageDone = (int)(damageDone * percentDamageDone);

			foreach (Buff buff in this._currentBuffs) {
				// Each phasing buff flips on every hit, and a hit that lands while phased does
				// nothing, so hits alternate between none and full while it lasts; alpha and
				// effect follow the new state.
				if (buff._isPhasingBuff) {
					if (buff._isPhased) {
						damageDone = 0;
					}

					buff._isPhased = !buff._isPhased;

					Color c = this._spriteRenderer.color;
					if (buff._isPhased) {
						c.a = 0.3f;
						this.ShowBuffEffect("PhasingOut");
					} else {
						c.a = 1;
						this.ShowBuffEffect("PhasingIn");
					}
					this._spriteRenderer.color = c;
				}
			}

			this._curAttributes.curHitPoints -= damageDone;
		}

		GameObject movingTextObject = (GameObject)Instantiate(movingTextPrefab);
		movingTextObject.transform.SetParent(GameObject.Find("Battle").transform);
		movingTextObject.transform.position = transform.position;

		MovingText movingText = movingTextObject.GetComponent<MovingText>();

		if (damageDone > 0) {
			movingText.text = damageDone.ToString();

			// Marks critical health below 10% of maximum, for example 5 of 60; this is only set
			// here, never cleared.
			if ((float)this._curAttributes.curHitPoints / (float)this._curAttributes.maxHitPoints < 0.1f) {
				this._justWentCriticalDamage = true;
			}

			// playSound silences only the hit sound; the No Damage sound below always plays.
			if (playSound) {
				GameObject globalData = GameObject.Find("GlobalData");
				MusicSFXManager musicSfxManager = globalData.GetComponent<MusicSFXManager>();
				musicSfxManager.PlaySoundOnHit(this._soundsOnHit);
			}

			this._isShaking = true;
		} else {
			movingText.text = "No Damage!";

			GameObject globalData = GameObject.Find("GlobalData");
			MusicSFXManager musicSfxManager = globalData.GetComponent<MusicSFXManager>();
			musicSfxManager.PlaySound("NoDamage");
		}
	}

	/// <summary>
	/// Applies a buff or debuff and returns the change in current hit points after capping. A buff
	/// with a positive duration is kept in _currentBuffs, so FinishMove can time it out and
	/// RemoveBuff can revert it. One without a duration changes stats for good. The named cases add
	/// their effects before the shared stat changes.
	/// </summary>
	public int GetHitByBuff(Buff b)
	{
		if (b == null) {
			return 0;
		}

		// Phasing doesn't stack: if a phasing buff is already active, the new one is dropped with
		// no effect or text.
		if (b._isPhasingBuff) {
			foreach (Buff buff in this._currentBuffs) {
				if (buff._isPhasingBuff) {
					return 0;
				}
			}
		}

		if (b._name == "Aegis") {
			GameObject globalData = GameObject.Find("GlobalData");
			MusicSFXManager musicSfxManager = globalData.GetComponent<MusicSFXManager>();
			musicSfxManager.PlaySound("BuffArmor");
		}

		if (b._name == "Shock") {
			this._readyToMoveCounter = 0;
		}

		if (b._name == "Ice Prison") {
			this._icePrisonCounter = 10;
		}

		if (b._name == "Sniper Shot") {
			// Strips each timed buff whose icon name contains Buff, reverting it through
			// RemoveBuff and stepping i back after each removal.
			for (int i = 0; i < this._currentBuffs.Count; i++) {
				if (this._currentBuffs[i]._buffIcon != null && this._currentBuffs[i]._buffIcon.Contains("Buff") && !this._currentBuffs[i]._lastsForever) {
					this.RemoveBuff(this._currentBuffs[i]);
					this._currentBuffs.RemoveAt(i);
					i--;
				}
			}
		}
		if (b._name == "Repairer") {
			// Strips buffs whose icon name contains Debuff, including ones that last forever.
			for (int i = 0; i < this._currentBuffs.Count; i++) {
				if (this._currentBuffs[i]._buffIcon != null && this._currentBuffs[i]._buffIcon.Contains("Debuff")) {
					this.RemoveBuff(this._currentBuffs[i]);
					this._currentBuffs.RemoveAt(i);
					i--;
				}
			}
		}

		if (b._name == "Repeater") {
			this._freeMove++;
		}

		if (b._name == "Phasing") {
			ShowBuffEffect("PhasingOut");

			Color c = this._spriteRenderer.color;
			c.a = 0.3f;
			this._spriteRenderer.color = c;
		}

		int hitPointsBefore = this._curAttributes.curHitPoints;

		this._curAttributes.armor += b._attributesModified.armor;
		this._curAttributes.armor.EqualizeToNotLessThanZero(b._attributesModified.armor);

		this._curAttributes.maxHitPoints += b._attributesModified.maxHitPoints;
		this._curAttributes.curHitPoints += b._attributesModified.curHitPoints;

		this._curAttributes.speed += b._attributesModified.speed;
		// Speed is floored at 1, and the buff's stored change is rewritten to what was actually
		// taken. Speed 3 with a -5 buff gives -2; the change becomes 1 - (-2 + 5) = -2 and speed
		// is set to 1, so removal later restores 3.
		if (this._curAttributes.speed <= 0) {
			b._attributesModified.speed = 1 - (this._curAttributes.speed - b._attributesModified.speed);
			this._curAttributes.speed = 1;
		}

		this._curWeaponModifiers += b._weaponModified;
		if (b._durationTurns > 0) {
			this._currentBuffs.Add(b);
		}

		if (this._curAttributes.curHitPoints > this._curAttributes.maxHitPoints) {
			this._curAttributes.curHitPoints = this._curAttributes.maxHitPoints;
		}

		GameObject movingTextObject = (GameObject)Instantiate(movingTextPrefab);
		movingTextObject.transform.SetParent(GameObject.Find("Battle").transform);
		movingTextObject.transform.position = transform.position;

		MovingText movingText = movingTextObject.GetComponent<MovingText>();
		movingText.text = b._displayText;
		// Healing shows the buff's full value even when capping made the gain smaller: at 50 of 60
		// a +20 heal shows +20 HP but returns 10.
		if (b._attributesModified.curHitPoints > 0) {
			movingText.text = "+" + b._attributesModified.curHitPoints + " HP";
		}

		this.SetupBuffAnimation(b._name);

		GameObject buffIcon = (GameObject)Instantiate(buffIconPrefab);
		buffIcon.transform.SetParent(GameObject.Find("Battle").transform);
		buffIcon.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
			
		BuffIconFactory buffIconFactory = GameObject.Find("GlobalData").GetComponent<BuffIconFactory>();
		buffIcon.GetComponent<SpriteRenderer>().sprite = buffIconFactory.GetData(b._buffIcon);

		// Kept so RemoveBuff, Die and FinishMove can destroy the icon. A buff that isn't tracked
		// has no turn to end it, so its icon goes at once.
		b._buffIconObject = buffIcon;
		if (b._durationTurns <= 0) {
			Destroy(buffIcon);
		}
		return this._curAttributes.curHitPoints - hitPointsBefore;
	}

	/// <summary>
	/// Subtracts each stat change GetHitByBuff added, hit points included, then floors speed at 1
	/// and caps hit points at the maximum.
	/// </summary>
	public void RemoveBuff(Buff b)
	{
		if (b == null) {
			return;
		}

		this._curAttributes.armor -= b._attributesModified.armor;
		this._curAttributes.maxHitPoints -= b._attributesModified.maxHitPoints;
		this._curAttributes.curHitPoints -= b._attributesModified.curHitPoints;

		this._curAttributes.speed -= b._attributesModified.speed;
		if (this._curAttributes.speed <= 0) {
			this._curAttributes.speed = 1;
		}

		this._curWeaponModifiers -= b._weaponModified;
		if (this._curAttributes.curHitPoints > this._curAttributes.maxHitPoints) {
			this._curAttributes.curHitPoints = this._curAttributes.maxHitPoints;
		}

		Destroy(b._buffIconObject);
	}

	private void SetupBuffAnimation(string name)
	{
		// Names with no registered animation are skipped.
		GameObject buffAnimation = this._buffAnimationFactory.GetData(name);
		if (buffAnimation == null) {
			return;
		}
		
		buffAnimation = (GameObject)Instantiate(buffAnimation);
		buffAnimation.transform.SetParent(GameObject.Find("Battle").transform);
		buffAnimation.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

	public void ShowBuffEffect(string effect)
	{
		// One name selects both the sound and the animation.
		this._musicSfxManager.PlaySound(effect);
		this.SetupBuffAnimation(effect);
	}
}
