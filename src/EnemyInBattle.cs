/*
 * Drives one enemy in battle. SetData prepares its item lists and places it on screen. Each turn,
 * DoAction chooses between a support utility and a weapon attack. DoAnimation and Update then play
 * the matching firing clip after any charging-particle delay. Each chosen action becomes
 * BattleAction objects created under the Battle object. RecordDamageDone stores the damage of the
 * last attack for each player and weapon, so later turns can drop weapons that hit weakly. SetData
 * must run before DoAction, because it fetches the factories and fills the lists that both paths
 * read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class EnemyInBattle : CharacterInBattle
{
    [HideInInspector]
    public List<Utility> _utilities = new List<Utility>();
    [HideInInspector]
    public List<Weapon> _weapons = new List<Weapon>();

    /// <summary>
    /// Read only when a speed-buff utility picks its target: the highest value among this enemy and
    /// its allies wins.
    /// </summary>
    [HideInInspector]
    public int _priority;

    /// <summary>
    /// Holds the last damage recorded for each player and weapon pair. A new record for the same
    /// pair overwrites the old one, so SelectWeaponToUse only sees the latest hit.
    /// </summary>
    private Dictionary<PlayerInBattle, Dictionary<Weapon, int>> _damageDoneToPlayer = new Dictionary<PlayerInBattle, Dictionary<Weapon, int>>();

    /// <summary>
    /// Set by DoAction after a weapon attack, so RecordDamageDone knows which target and weapon the
    /// reported damage belongs to.
    /// </summary>
    private Weapon _lastChosenWeapon;
    private PlayerInBattle _lastChosenTarget;

    public GameObject _battleActionPrefab;
    /// <summary>
    /// Maps an item to its firing animation slot. An item that is missing, or has slot 0, uses the
    /// unnumbered animation and fire-animation names.
    /// </summary>
    private Dictionary<Item, int> _itemFiringAnimationSlots;

    [HideInInspector]
    public string _displayName;
    public string _animationName;
    /// <summary>
    /// Timing for a pending clip. Update counts _particlesDelay down and starts the clip once it
    /// reaches zero. After more than this many further seconds it starts the same clip again and
    /// clears _firingAnimation. For example, a 0.5 s delay starts the clip after about 0.5 s and
    /// again just over 0.1 s later.
    /// </summary>
    private readonly float _timeUntilAnimationCancel = 0.1f;
    private string _firingAnimation = string.Empty;
    private bool _animationFired;
    private float _timeSinceAnimation;
    private float _particlesDelay;

    private BattleFireAnimationFactory battleFireAnimationFactory;
    private ParticlesFactory particlesFactory;

    /// <summary>
    /// Builds the clip suffix from the item kind and the slot. A utility in slot 2 gives
    /// UseUtility2, and slot 0 gives UseUtility. The full clip name is _animationName followed by
    /// this suffix.
    /// </summary>
    public void DoAnimation(bool isWeapon, float particlesDelay, int animationSlot)
    {
        _timeSinceAnimation = 0;
        string weaponText = "Weapon";
        if (!isWeapon)
        {
            weaponText = "Utility";
        }
        _firingAnimation = "Use" + weaponText;
        if (animationSlot > 0)
        {
            _firingAnimation += animationSlot;
        }
        _animationFired = false;
        _particlesDelay = particlesDelay;

        // With no delay the clip starts now, and Update only handles the timed replay. Otherwise
        // Update starts the clip once the delay has run out.
        if (particlesDelay == 0)
        {
            _animationFired = true;
            GetComponent<SpriteAnimation>().PlayOneShot(_animationName + _firingAnimation);
        }
    }

    void Update()
    {
        if (!string.IsNullOrEmpty(_firingAnimation))
        {
            if (_particlesDelay > 0)
            {
                _particlesDelay -= Time.deltaTime;
            }
            else
            {
                if (!_animationFired)
                {
                    GetComponent<SpriteAnimation>().PlayOneShot(_animationName + _firingAnimation);
                    _animationFired = true;
                }
                _timeSinceAnimation += Time.deltaTime;
                if (_timeSinceAnimation > _timeUntilAnimationCancel)
                {
                    GetComponent<SpriteAnimation>().PlayOneShot(_animationName + _firingAnimation);
                    _firingAnimation = string.Empty;
                }
            }
        }
    }

    // slot is which position it's positioned in, 1-4.
    public void SetData(int position, string name, Attributes attributes, List<Weapon> weapons, 
                        List<Utility> utilities, string animationName, string displayName,
                        Dictionary<Item, int> itemFiringAnimationSlots)
    {
        // Clears any pending clip and current buffs on this object before the factories are looked
        // up on the GlobalData object.
        _firingAnimation = string.Empty;
        _currentBuffs = new List<Buff>();
        battleFireAnimationFactory = GameObject.Find("GlobalData").GetComponent<BattleFireAnimationFactory>();
        particlesFactory = GameObject.Find("GlobalData").GetComponent<ParticlesFactory>();
        _position = position;
        _curAttributes = attributes;
        _name = name;
        _weapons = weapons;
        _utilities = utilities;
        _animationName = animationName;
        _displayName = displayName;
        _itemFiringAnimationSlots = itemFiringAnimationSlots;

        // Null lists become empty and null entries are dropped. The index steps back after each
        // RemoveAt so that the entry which shifted into that index is also checked.
        if (_utilities == null)
        {
            _utilities = new List<Utility>();
        }
        if (_weapons == null)
        {
            _weapons = new List<Weapon>();
        }
        for (int i = 0; i < _weapons.Count; ++i)
        {
            if (_weapons[i] == null)
            {
                _weapons.RemoveAt(i);
                --i;
            }
        }
        for (int i = 0; i < _utilities.Count; ++i)
        {
            if (_utilities[i] == null)
            {
                _utilities.RemoveAt(i);
                --i;
            }
        }

        // Selection sort by base damage, highest first. Each pass adds the strongest weapon not
        // yet placed. Ties keep their earlier list order, because only a strictly greater value
        // replaces the current pick. SelectWeaponToUse relies on this order when it falls back to
        // the first weapon.
        List<Weapon> orderedWeapons = new List<Weapon>();
        while (orderedWeapons.Count < _weapons.Count)
        {
            Weapon maxDamageWeapon = null;
            foreach (Weapon weapon in _weapons)
            {
                if (weapon == null)
                {
                    continue;
                }
                if (orderedWeapons.Contains(weapon))
                {
                    continue;
                }
                if (maxDamageWeapon == null)
                {
                    maxDamageWeapon = weapon;
                }
                else if (weapon._baseDamage > maxDamageWeapon._baseDamage)
                {
                    maxDamageWeapon = weapon;
                }
            }
            orderedWeapons.Add(maxDamageWeapon);
        }
        _weapons = orderedWeapons;


        // Determine position based off position parameter
        Vector3 newPos = new Vector3();
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();

        // Each enemy slot has a UI panel named Enemy followed by the position number, and the
        // sprite is centred on that panel.
        RectTransform panelTransform = GameObject.Find("Enemy " + position).GetComponent<RectTransform>();

        // Find this object's position
        float xPos = (panelTransform.anchorMax.x + panelTransform.anchorMin.x) * 0.5f;
        float yPos = (panelTransform.anchorMax.y + panelTransform.anchorMin.y) * 0.5f;
        newPos.x = Screen.width * xPos;
        newPos.y = Screen.height * yPos + panelTransform.anchoredPosition.y;

        // Converted to world space through the main camera, then flattened onto z = 0.
        newPos = camera.ScreenToWorldPoint(newPos);
        newPos.z = 0;

        transform.position = newPos;
        transform.eulerAngles = new Vector3(0, 0, 180);

        // Runs the base setup last, after attributes, position, lists and buffs have been
        // assigned.
        Initialize();
    }

    public void RecordDamageDone(int damageDone)
    {
        // It's possible that the be damaged effect is still running, and this is called at the next turn.
        // If this is the case, just return.
        if (_lastChosenTarget == null)
        {
            return;
        }
        // Creates the table for a player on first use. Otherwise it adds or overwrites the entry
        // for the last weapon.
        if (_damageDoneToPlayer.ContainsKey(_lastChosenTarget))
        {
            if (_damageDoneToPlayer[_lastChosenTarget].ContainsKey(_lastChosenWeapon))
            {
                _damageDoneToPlayer[_lastChosenTarget][_lastChosenWeapon] = damageDone;
            }
            else
            {
                _damageDoneToPlayer[_lastChosenTarget].Add(_lastChosenWeapon, damageDone);
            }
        }
        else
        {
            Dictionary<Weapon, int> d = new Dictionary<Weapon, int>();
            d.Add(_lastChosenWeapon, damageDone);
            _damageDoneToPlayer.Add(_lastChosenTarget, d);
        }
    }

    /// <summary>
    /// Chooses and launches this enemy's turn; a dying enemy does nothing.
    /// </summary>
    public void DoAction(List<EnemyInBattle> enemies, List<PlayerInBattle> players, bool isPlayerRetreating)
    {
        if (_isDying)
        {
            return;
        }

        // Any buff whose icon contains WeaponBuff, or equals multiShotBuff, forces a weapon
        // attack. Every buff adds its weapon percentage to a multiplier that starts at 1, so buffs
        // of 0.2 and 0.1 give 1.3.
        bool hasMulti = false;
        float weaponMultiplier = 1;
        foreach (Buff buff in _currentBuffs)
        {
            if (buff._buffIcon.Contains("WeaponBuff") || buff._buffIcon == "multiShotBuff")
            {
                hasMulti = true;
            }
            weaponMultiplier += buff._weaponPercentModified;
        }

        // A weapon attack is also forced when there are no utilities, when the player side is
        // retreating, or when HasApplicableUtility finds no use.
        if (_utilities.Count == 0 || isPlayerRetreating || !HasApplicableUtility(enemies))
        {
            hasMulti = true;
        }

        if (!hasMulti)
        {
            // Utility path: one BattleAction per chosen target, each placed with this enemy's
            // Utility fire animation. The clip is then delayed by the duration of the charging
            // particle system, if one is found.
            List<CharacterInBattle> targets;
            Utility util = SelectUtility(enemies, players, weaponMultiplier, out targets);
            foreach (CharacterInBattle target in targets)
            {
                GameObject battleActionObject = GameObject.Instantiate(_battleActionPrefab);
                battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);
                BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();
                battleAction.SetData(util, target, null, this, weaponMultiplier, _curWeaponModifiers);
                BattleFireAnimation utilityFireAnimation = battleFireAnimationFactory.GetBattleFireAnimation(_name, "Utility");
                battleAction.SetPosition(utilityFireAnimation, this);
            }
            float particleDuration = 0;

            if (!string.IsNullOrEmpty(util._particlesOnCharging))
            {
                GameObject particlesOnCharging = particlesFactory.GetData(util._particlesOnCharging);
                if (particlesOnCharging != null)
                {
                    particleDuration = particlesOnCharging.GetComponent<ParticleSystem>().duration;
                }
            }

            int slot = 0;
            _itemFiringAnimationSlots.TryGetValue(util, out slot);
            DoAnimation(false, particleDuration, slot);
            return;
        }

        // The target is picked first, because weapon choice depends on past damage against that
        // player. With no target or no weapon, the turn ends with no attack and the remembered
        // target and weapon stay unchanged.
        PlayerInBattle playerToAttack = SelectPlayerToAttack(players);
        Weapon weaponToUse = SelectWeaponToUse(playerToAttack);
        if (weaponToUse == null)
        {
            return;
        }
        int firingSlot = 0;
        _itemFiringAnimationSlots.TryGetValue(weaponToUse, out firingSlot);
        // Slot 0, or a weapon with no listed slot, uses the Attack fire animation; slot 3 uses
        // Attack3.
        string animationSlot = "Attack";
        if (firingSlot > 0)
        {
            animationSlot = "Attack" + firingSlot;
        }
        BattleFireAnimation battleFireAnimation = battleFireAnimationFactory.GetBattleFireAnimation(_name, animationSlot);
        List<CharacterInBattle> targetedPlayers;
        // Enemies whose name contains Spreadbot hit every player. Others hit the target plus its
        // neighbours within the weapon's AOE range.
        if (_name.Contains("Spreadbot"))
        {
            targetedPlayers = players.Cast<CharacterInBattle>().ToList();
        }
        else
        {
            targetedPlayers = FindTargets(players, playerToAttack, weaponToUse._aoeRange);
        }
        bool cluster = false;
        bool accelerator = false;
        bool ammoPack = false;

        // Cluster Shot, Accelerator and Ammo Pack act on one attack only. They are noted and
        // removed here, with the index stepped back after each removal.
        for (int i = 0; i < _currentBuffs.Count; ++i)
        {
            Buff buff = _currentBuffs[i];
            if (buff._name == "Cluster Shot")
            {
                cluster = true;
            }
            if (buff._name == "Accelerator")
            {
                accelerator = true;
            }
            if (buff._name == "Ammo Pack")
            {
                ammoPack = true;
            }
            if (buff._name == "Cluster Shot" || buff._name == "Accelerator" || buff._name == "Ammo Pack")
            {
                _currentBuffs.RemoveAt(i);
                --i;
            }
        }

        // Multipliers stack by product. For example, a 1.2 buff multiplier on a Tank with
        // Accelerator gives 1.2 × 2 × 3 = 7.2.
        if (_name.Contains("Ranger"))
        {
            weaponMultiplier *= 1.5f;
        }
        if (_name.Contains("Tank") || _name.Contains("Turret"))
        {
            weaponMultiplier *= 2f;
        }
        if (accelerator)
        {
            weaponMultiplier *= 3f;
        }
        // Cluster Shot sends a separate action to each player at 0.705 of the multiplier, with no
        // secondary list.
        if (cluster)
        {
            targetedPlayers = FindTargets(players, playerToAttack, 1);
            targetedPlayers.Remove(playerToAttack);
            foreach (CharacterInBattle target in players)
            {
                GameObject battleActionObject = GameObject.Instantiate(_battleActionPrefab);
                battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);
                BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();
                battleAction.SetData(weaponToUse, target, null, this, weaponMultiplier * 0.705f, _curWeaponModifiers);
                battleAction.SetPosition(battleFireAnimation, this);
            }
        }
        // Ammo Pack also sends one action to each player, at the full multiplier.
        if (ammoPack)
        {
            targetedPlayers = FindTargets(players, playerToAttack, 10);
            targetedPlayers.Remove(playerToAttack);
            foreach (CharacterInBattle target in players)
            {
                GameObject battleActionObject = GameObject.Instantiate(_battleActionPrefab);
                battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);
                BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();
                battleAction.SetData(weaponToUse, target, null, this, weaponMultiplier, _curWeaponModifiers);
                battleAction.SetPosition(battleFireAnimation, this);
            }
        }
        // Normal case: one action on the main target. The rest of targetedPlayers is passed as
        // secondary targets after the main target is taken out of that list.
        if (!cluster && !ammoPack && targetedPlayers.Count > 0)
        {
            GameObject battleActionObject = GameObject.Instantiate(_battleActionPrefab);
            battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);
            BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();
            targetedPlayers.Remove(playerToAttack);
            battleAction.SetData(weaponToUse, playerToAttack, targetedPlayers, this, weaponMultiplier, _curWeaponModifiers);
            battleAction.SetPosition(battleFireAnimation, this);
        }

        // One ammo is spent per attack, however many actions were created. A weapon at zero ammo
        // is dropped and can no longer be chosen.
        --weaponToUse._ammoRemaining;
        if (weaponToUse._ammoRemaining <= 0)
        {
            _weapons.Remove(weaponToUse);
        }
        // Remembered so that a later RecordDamageDone call files the damage under this target and
        // weapon.
        _lastChosenWeapon = weaponToUse;
        _lastChosenTarget = playerToAttack;
        // Tests the GameObject's name, not _name.
        if (this.name.Contains("Mech"))
        {
            AddFreeMoveOnce();
        }
        // Applies the same charging-particle delay as the utility path, then plays the weapon clip
        // for the firing slot.
        float weaponParticleDuration = 0;
        if (!string.IsNullOrEmpty(weaponToUse._particlesOnCharging))
        {
            GameObject particlesOnCharging = particlesFactory.GetData(weaponToUse._particlesOnCharging);
            if (particlesOnCharging != null)
            {
                weaponParticleDuration = particlesOnCharging.GetComponent<ParticleSystem>().duration;
            }
        }
        DoAnimation(true, weaponParticleDuration, firingSlot);
    }

    /// <summary>
    /// Walks the weapons in base-damage order. It returns the first one with no record against this
    /// target, or whose last recorded damage is above 80 percent of its base damage. For example,
    /// base 10 with a record of 9 is kept, but a record of 8 is not, since 8 is not above 8.0. A
    /// target never hit before gets the first, strongest weapon.
    /// </summary>
    Weapon SelectWeaponToUse(PlayerInBattle target)
    {
        if (target == null)
        {
            return null;
        }
        if (_weapons.Count == 0)
        {
            return null;
        }
        if (!_damageDoneToPlayer.ContainsKey(target))
        {
            return _weapons[0];
        }
        for (int i = 0; i < _weapons.Count; ++i)
        {
            if (_weapons[i] == null)
            {
                continue;
            }
            if (_damageDoneToPlayer[target].ContainsKey(_weapons[i]))
            {
                if (_damageDoneToPlayer[target][_weapons[i]] > (_weapons[i]._baseDamage * 0.8))
                {
                    return _weapons[i];
                }
            }
            else
            {
                return _weapons[i];
            }
        }
        // Reached only when each weapon checked above already has a record for this target. The
        // highest recorded damage wins, and the earliest weapon wins ties.
        Weapon maxDamageWeapon = _weapons[0];
        foreach (Weapon weapon in _weapons)
        {
            if (_damageDoneToPlayer[target][weapon] > _damageDoneToPlayer[target][maxDamageWeapon])
            {
                maxDamageWeapon = weapon;
            }
        }

        return maxDamageWeapon;
    }

    /// <summary>
    /// The first player in list order with a buff whose icon contains Debuff is returned at once.
    /// Otherwise each enemy slot has a fixed order of player positions: 1 tries 1,2,3,4; 2 tries
    /// 2,1,3,4; 3 tries 3,4,2,1; 4 tries 4,3,2,1. For example, slot 2 facing players at 3 and 4
    /// attacks 3. Null is returned when nothing fits or this enemy's position is outside 1 to 4.
    /// </summary>
    PlayerInBattle SelectPlayerToAttack(List<PlayerInBattle> players)
    {
        Dictionary<int, PlayerInBattle> d = new Dictionary<int, PlayerInBattle>();

        foreach (PlayerInBattle player in players)
        {
            d.Add(player._position, player);
            Buff debuff = player._currentBuffs.Find(x => x._buffIcon.Contains("Debuff"));
            if (debuff != null)
            {
                return player;
            }
        }

        if (_position == 1)
        {
            if (d.ContainsKey(1))
            {
                return d[1];
            }
            else if (d.ContainsKey(2))
            {
                return d[2];
            }
            else if (d.ContainsKey(3))
            {
                return d[3];
            }
            else if (d.ContainsKey(4))
            {
                return d[4];
            }
        }

        if (_position == 4)
        {
            if (d.ContainsKey(4))
            {
                return d[4];
            }
            else if (d.ContainsKey(3))
            {
                return d[3];
            }
            else if (d.ContainsKey(2))
            {
                return d[2];
            }
            else if (d.ContainsKey(1))
            {
                return d[1];
            }
        }

        if (_position == 2)
        {
            if (d.ContainsKey(2))
            {
                return d[2];
            }
            else if (d.ContainsKey(1))
            {
                return d[1];
            }
            else if (d.ContainsKey(3))
            {
                return d[3];
            }
            else if (d.ContainsKey(4))
            {
                return d[4];
            }
        }

        if (_position == 3)
        {
            if (d.ContainsKey(3))
            {
                return d[3];
            }
            else if (d.ContainsKey(4))
            {
                return d[4];
            }
            else if (d.ContainsKey(2))
            {
                return d[2];
            }
            else if (d.ContainsKey(1))
            {
                return d[1];
            }
        }

        return null;
    }

    /// <summary>
    /// True only when this enemy holds at least one Heal utility and some listed enemy is below
    /// half its maximum hit points. Other utility types do not count here, but once this returns
    /// true SelectUtility may still pick one of them.
    /// </summary>
    private bool HasApplicableUtility(List<EnemyInBattle> enemies)
    {
        if (_utilities.Count == 0)
        {
            return false;
        }
        bool hasApplicableUtility = false;
        foreach (Utility it in _utilities)
        {
            if (it._type == ItemType.Heal)
            {
                foreach (EnemyInBattle enemy in enemies)
                {
                    if ((float)enemy._curAttributes.curHitPoints / enemy._curAttributes.maxHitPoints < 0.5f)
                    {
                        hasApplicableUtility = true;
                        break;
                    }
                }
            }
        }
        return hasApplicableUtility;
    }

    /// <summary>
    /// Returns the first utility in list order that has a use, filling targets. Each pick spends
    /// one ammo and removes the utility from the list when its ammo reaches zero. Returns null when
    /// none applies.
    /// </summary>
    private Utility SelectUtility(List<EnemyInBattle> enemies, List<PlayerInBattle> players, float weaponMultiplier, out List<CharacterInBattle> targets)
    {
        targets = new List<CharacterInBattle>();
        for (int i = 0; i < _utilities.Count; ++i)
        {
            Utility utility = _utilities[i];
            // RemoveBuff goes to the first enemy carrying a buff with a Debuff icon.
            if (utility._type == ItemType.RemoveBuff)
            {
                foreach (EnemyInBattle enemy in enemies)
                {
                    foreach (Buff buff in enemy._currentBuffs)
                    {
                        if (!string.IsNullOrEmpty(buff._buffIcon) && buff._buffIcon.Contains("Debuff"))
                        {
                            --utility._ammoRemaining;
                            if (utility._ammoRemaining <= 0)
                            {
                                _utilities.RemoveAt(i);
                            }
                            targets.Add(enemy);
                            return utility;
                        }
                    }
                }
            }
            if (utility._type == ItemType.Heal)
            {
                foreach (EnemyInBattle enemy in enemies)
                {
                    // Integer test for below half: 49 of 100 gives 98 < 100 and qualifies, while
                    // 50 gives 100 and does not.
                    if ((enemy._curAttributes.curHitPoints * 2) < enemy._curAttributes.maxHitPoints)
                    {
                        --utility._ammoRemaining;
                        if (utility._ammoRemaining <= 0)
                        {
                            _utilities.RemoveAt(i);
                        }
                        targets.Add(enemy);
                        return utility;
                    }
                }
            }
            // A WeaponBuff other than Accelerator goes to the first enemy, in list order, that
            // already has a weaponUp buff or whose name differs from this one's. Accelerator, or
            // no such enemy, falls back to this enemy itself.
            if (utility._type == ItemType.WeaponBuff)
            {
                if (utility._name != "Accelerator")
                {
                    foreach (EnemyInBattle enemy in enemies)
                    {
                        foreach (Buff b in enemy._currentBuffs)
                        {
                            if (b._buffIcon == "weaponUp")
                            {
                                --utility._ammoRemaining;
                                if (utility._ammoRemaining <= 0)
                                {
                                    _utilities.RemoveAt(i);
                                }
                                targets.Add(enemy);
                                return utility;
                            }
                        }
                        if (enemy._name != _name)
                        {
                            --utility._ammoRemaining;
                            if (utility._ammoRemaining <= 0)
                            {
                                _utilities.RemoveAt(i);
                            }
                            targets.Add(enemy);
                            return utility;
                        }
                    }
                }
                --utility._ammoRemaining;
                if (utility._ammoRemaining <= 0)
                {
                    _utilities.RemoveAt(i);
                }
                targets.Add(this);
                return utility;
            }
            // Debuff goes to the first player with a buff whose weapon change sums above zero
            // against an empty DamageTypes. Otherwise it goes to the player SelectPlayerToAttack
            // would pick.
            if (utility._type == ItemType.Debuff)
            {
                foreach (PlayerInBattle player in players)
                {
                    foreach (Buff b in player._currentBuffs)
                    {
                        if (b._weaponModified.CalculateTotalDifferenceAsSingleNumber(new DamageTypes()) > 0)
                        {
                            --utility._ammoRemaining;
                            if (utility._ammoRemaining <= 0)
                            {
                                _utilities.RemoveAt(i);
                            }
                            targets.Add(player);
                            return utility;
                        }
                    }
                }
                --utility._ammoRemaining;
                if (utility._ammoRemaining <= 0)
                {
                    _utilities.RemoveAt(i);
                }
                targets.Add(SelectPlayerToAttack(players));
                return utility;
            }
            // True when any current buff raises armor, or when any buff is named Aegis; false when
            // there are no buffs.
            bool hasArmorBuff = _currentBuffs.Exists(x => x._attributesModified.armor.CalculateTotalDifferenceAsSingleNumber(new DamageTypes()) > 0 || _currentBuffs.Exists(z => z._name == "Aegis"));
            // ArmorBuff goes to the first enemy lacking a buff with this utility's name. If all
            // have one, it goes to this enemy when it has no armor buff; otherwise the loop moves
            // on to the next utility.
            if (utility._type == ItemType.ArmorBuff)
            {
                foreach (EnemyInBattle enemy in enemies)
                {
                    bool containsItemBuff = false;
                    foreach (Buff b in enemy._currentBuffs)
                    {
                        if (b._name == utility._name)
                        {
                            containsItemBuff = true;
                            break;
                        }
                    }

                    if (!containsItemBuff)
                    {
                        --utility._ammoRemaining;
                        if (utility._ammoRemaining <= 0)
                        {
                            _utilities.RemoveAt(i);
                        }
                        targets.Add(enemy);
                        return utility;
                    }
                }
                if (!hasArmorBuff)
                {
                    --utility._ammoRemaining;
                    if (utility._ammoRemaining <= 0)
                    {
                        _utilities.RemoveAt(i);
                    }
                    targets.Add(this);
                    return utility;
                }
            }
            // SpeedBuff is used only when this enemy has no speed buff. It goes to the highest
            // _priority among this enemy and its allies, and this enemy wins ties.
            bool hasSpeedBuff = _currentBuffs.Exists(x => x._attributesModified.speed > 0);
            if (utility._type == ItemType.SpeedBuff && !hasSpeedBuff)
            {
                --utility._ammoRemaining;
                if (utility._ammoRemaining <= 0)
                {
                    _utilities.RemoveAt(i);
                }
                EnemyInBattle target = this;
                foreach (EnemyInBattle enemy in enemies)
                {
                    if (enemy._priority > target._priority)
                    {
                        target = enemy;
                    }
                }
                targets.Add(target);
                return utility;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the given target followed by characters at positions within the range; a range of
    /// zero or less returns only the target. For example, target 2 with range 2 among positions 1
    /// to 4 gives 2, 3, 1, 4. Positions with no character are skipped.
    /// </summary>
    private List<CharacterInBattle> FindTargets<T>(List<T> possibleTargets, T target, int aoeRange) where T : CharacterInBattle
    {
        List<CharacterInBattle> targets = new List<CharacterInBattle>();
        targets.Add(target);

        // Neighbours are added nearest first, alternating right then left, up to three slots away.
        int maxOffset = Mathf.Min(aoeRange, 3);
        for (int offset = 1; offset <= maxOffset; ++offset)
        {
            int[] neighbourPositions = { target._position + offset, target._position - offset };
            foreach (int neighbourPosition in neighbourPositions)
            {
                foreach (T possibleTarget in possibleTargets)
                {
                    if (possibleTarget._position == neighbourPosition)
                    {
                        targets.Add(possibleTarget);
                        break;
                    }
                }
            }
        }
        return targets;
    }
}
