/*
 * Builds the enemies for a battle from an encounter key. CreateEnemiesForBattle maps the key to a
 * fixed set of enemy names and positions. For each one, CreateEnemyInBattle instantiates the
 * prefab under the "Battle" object, asks GetEnemyData for that enemy's data and passes it to the
 * new EnemyInBattle. GetEnemyData builds attributes, weapons, utilities, buffs, flags and
 * animation names from a per-name table, then adjusts them for the difficulty read from the
 * "Globals" object. Items come from the ItemFactory on the same GameObject and buffs from
 * BuffFactory.
 */
using Rewired;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Creates enemies in battle. Should only be called from Battle
/// </summary>
public class EnemyFactory : MonoBehaviour
{
    // Set in inspector
    public GameObject enemyInBattlePrefab;

    /// <summary>
    /// The ItemFactory on this same GameObject. Every weapon and utility below is cast from what
    /// its GetItem returns. If a name maps to an item of the other kind, the cast throws
    /// InvalidCastException.
    /// </summary>
    ItemFactory itemFactory;

    // cached copy of the globals difficulty
    Difficulty difficulty;

    /// <summary>
    /// Caches ItemFactory once.
    /// </summary>
    private void Start()
    {
        // Unity runs Start once, after the component is enabled and before its first Update. A
        // call that comes before that finds this field null, so GetEnemyData repeats the lookup
        // itself.
        itemFactory = GetComponent<ItemFactory>();
    }

    /// <summary>
    /// Each block compares the key by ordinal, case-sensitive string equality, and all keys are
    /// different, so at most one block adds enemies. A key that matches none, including null,
    /// returns an empty list without error. Every CreateEnemyInBattle call creates a live scene
    /// object at once, so the returned enemies already exist under Battle. Positions used here run
    /// from 1 to 4, and list order follows the Add calls, not the position numbers.
    /// </summary>
    public List<EnemyInBattle> CreateEnemiesForBattle(string enemyRanInto)
    {
        List<EnemyInBattle> enemies = new List<EnemyInBattle>();
        // The tutorial key uses its own enemy name, battleTutorialSnake. GetEnemyData gives that
        // name tutorial stats but loads the regular snake animation.
        if (enemyRanInto == "battleTutorial")
        {
            enemies.Add(CreateEnemyInBattle("battleTutorialSnake", 1));
            enemies.Add(CreateEnemyInBattle("battleTutorialSnake", 2));
        }
        if (enemyRanInto == "Securibot")
        {
            enemies.Add(CreateEnemyInBattle("Securibot", 1));
            enemies.Add(CreateEnemyInBattle("Securibot", 2));
        }
        // The key and the spawned enemy differ here: this encounter places a single Bandit, alone,
        // at position 3.
        if (enemyRanInto == "securibot first boss")
        {
            enemies.Add(CreateEnemyInBattle("Bandit", 3));
        }
        // The leader sits at position 2 between two Securibots. The leader is the only enemy whose
        // weapons get item animation slots in GetEnemyData.
        if (enemyRanInto == "bandit leader boss")
        {
            enemies.Add(CreateEnemyInBattle("Securibot", 1));
            enemies.Add(CreateEnemyInBattle("Bandit Leader", 2));
            enemies.Add(CreateEnemyInBattle("Securibot", 3));
        }
        if (enemyRanInto == "Snake")
        {
            enemies.Add(CreateEnemyInBattle("Snake", 1));
            enemies.Add(CreateEnemyInBattle("Snake", 2));
            enemies.Add(CreateEnemyInBattle("Snake", 3));
        }
        // This formation matches the one under the Outlaw Mech key below: Ambushers at 2 and 4, a
        // Mech at 3. The two blocks are separate, so editing one does not change the other.
        if (enemyRanInto == "forest ambush boss")
        {
            enemies.Add(CreateEnemyInBattle("Outlaw Ambusher", 2));
            enemies.Add(CreateEnemyInBattle("Outlaw Mech", 3));
            enemies.Add(CreateEnemyInBattle("Outlaw Ambusher", 4));
        }
        if (enemyRanInto == "Outlaw Mech")
        {
            enemies.Add(CreateEnemyInBattle("Outlaw Ambusher", 2));
            enemies.Add(CreateEnemyInBattle("Outlaw Mech", 3));
            enemies.Add(CreateEnemyInBattle("Outlaw Ambusher", 4));
        }
        // Added in the order 3, 2, 4. Code that reads the returned list by index sees the position
        // 3 Ambusher first, even though position 2 is lower.
        if (enemyRanInto == "Outlaw Ambusher")
        {
            enemies.Add(CreateEnemyInBattle("Outlaw Ambusher", 3));
            enemies.Add(CreateEnemyInBattle("Outlaw Ambusher", 2));
            enemies.Add(CreateEnemyInBattle("Outlaw Ambusher", 4));
        }
        // Both Kenton Mercs are shown to the player under the display name Defender, which
        // GetEnemyData sets for this enemy name.
        if (enemyRanInto == "Kenton Merc")
        {
            enemies.Add(CreateEnemyInBattle("Kenton Merc", 2));
            enemies.Add(CreateEnemyInBattle("Kenton Merc", 3));
        }
        // One of the encounters that fills all four positions. Each Corrupted Snake carries a
        // permanent DeathBlow buff on every difficulty.
        if (enemyRanInto == "Corrupted Snake")
        {
            enemies.Add(CreateEnemyInBattle("Corrupted Snake", 1));
            enemies.Add(CreateEnemyInBattle("Corrupted Snake", 2));
            enemies.Add(CreateEnemyInBattle("Corrupted Snake", 3));
            enemies.Add(CreateEnemyInBattle("Corrupted Snake", 4));
        }
        // A lone boss at position 2, with positions 1, 3 and 4 left empty.
        if (enemyRanInto == "Corruptor")
        {
            enemies.Add(CreateEnemyInBattle("Corruptor", 2));
        }
        if (enemyRanInto == "Swamp Imp")
        {
            enemies.Add(CreateEnemyInBattle("Swamp Imp", 2));
            enemies.Add(CreateEnemyInBattle("Swamp Imp", 3));
        }
        if (enemyRanInto == "Swamp Herder")
        {
            enemies.Add(CreateEnemyInBattle("Swamp Imp", 1));
            enemies.Add(CreateEnemyInBattle("Swamp Herder", 2));
            enemies.Add(CreateEnemyInBattle("Swamp Imp", 3));
        }
        // The Lamps at 1 and 3 have no weapons or utilities. Their stats are huge, and their only
        // effect comes from the permanent Lamp buff set in GetEnemyData.
        if (enemyRanInto == "Swamp Boss")
        {
            enemies.Add(CreateEnemyInBattle("Lamp", 1));
            enemies.Add(CreateEnemyInBattle("Swamp Boss", 2));
            enemies.Add(CreateEnemyInBattle("Lamp", 3));
        }
        // A single enemy with 5 hit points, speed 1 and no items or buffs.
        if (enemyRanInto == "Broen")
        {
            enemies.Add(CreateEnemyInBattle("Broen", 2));
        }
        // Two Army Tanks at 1 and 3 with an Army Merc between them. The tanks' hit points double
        // on Hard.
        if (enemyRanInto == "Army Tank")
        {
            enemies.Add(CreateEnemyInBattle("Army Tank", 1));
            enemies.Add(CreateEnemyInBattle("Army Merc", 2));
            enemies.Add(CreateEnemyInBattle("Army Tank", 3));
        }
        if (enemyRanInto == "Army Merc")
        {
            enemies.Add(CreateEnemyInBattle("Army Merc", 1));
            enemies.Add(CreateEnemyInBattle("Army Merc", 2));
            enemies.Add(CreateEnemyInBattle("Army Merc", 3));
            enemies.Add(CreateEnemyInBattle("Army Merc", 4));
        }
        // Spawns the same four Army Mercs as the Army Merc key; only the key string differs.
        if (enemyRanInto == "Army Merc Cutscene")
        {
            enemies.Add(CreateEnemyInBattle("Army Merc", 1));
            enemies.Add(CreateEnemyInBattle("Army Merc", 2));
            enemies.Add(CreateEnemyInBattle("Army Merc", 3));
            enemies.Add(CreateEnemyInBattle("Army Merc", 4));
        }
        // The Commando holds position 2, with Army Mercs in the other three positions.
        if (enemyRanInto == "Army Commando")
        {
            enemies.Add(CreateEnemyInBattle("Army Merc", 1));
            enemies.Add(CreateEnemyInBattle("Army Commando", 2));
            enemies.Add(CreateEnemyInBattle("Army Merc", 3));
            enemies.Add(CreateEnemyInBattle("Army Merc", 4));
        }
        // Both keys spawn Sea Creatures: two here at positions 2 and 3, and all four positions
        // under the next key.
        if (enemyRanInto == "After Meeting Spur")
        {
            enemies.Add(CreateEnemyInBattle("Sea Creature", 2));
            enemies.Add(CreateEnemyInBattle("Sea Creature", 3));
        }
        if (enemyRanInto == "After Meeting Haylee")
        {
            enemies.Add(CreateEnemyInBattle("Sea Creature", 1));
            enemies.Add(CreateEnemyInBattle("Sea Creature", 2));
            enemies.Add(CreateEnemyInBattle("Sea Creature", 3));
            enemies.Add(CreateEnemyInBattle("Sea Creature", 4));
        }
        if (enemyRanInto == "battle camp group fight")
        {
            enemies.Add(CreateEnemyInBattle("Army Merc", 1));
            enemies.Add(CreateEnemyInBattle("Army Tank", 2));
            enemies.Add(CreateEnemyInBattle("Army Tank", 3));
            enemies.Add(CreateEnemyInBattle("Army Merc", 4));
        }
        // The boss takes position 1, and Army Mercs fill 2 to 4.
        if (enemyRanInto == "Battle Camp Boss")
        {
            enemies.Add(CreateEnemyInBattle("Battle Camp Boss", 1));
            enemies.Add(CreateEnemyInBattle("Army Merc", 2));
            enemies.Add(CreateEnemyInBattle("Army Merc", 3));
            enemies.Add(CreateEnemyInBattle("Army Merc", 4));
        }
        // Each armor key spawns one enemy of that name. The position differs per key: 3 for Flame
        // Armor, 1 for Dark Flame Armor, 2 for both Phase Armors.
        if (enemyRanInto == "Flame Armor")
        {
            enemies.Add(CreateEnemyInBattle("Flame Armor", 3));
        }
        if (enemyRanInto == "Dark Flame Armor")
        {
            enemies.Add(CreateEnemyInBattle("Dark Flame Armor", 1));
        }
        if (enemyRanInto == "Dark Phase Armor")
        {
            enemies.Add(CreateEnemyInBattle("Dark Phase Armor", 2));
        }
        if (enemyRanInto == "Phase Armor")
        {
            enemies.Add(CreateEnemyInBattle("Phase Armor", 2));
        }
        // The key names the fight, not the enemy: Goliath Brain boss spawns a Bruno Mech at
        // position 3.
        if (enemyRanInto == "Goliath Brain boss")
        {
            enemies.Add(CreateEnemyInBattle("Bruno Mech", 3));
        }
        if (enemyRanInto == "Goliath Bandit boss")
        {
            enemies.Add(CreateEnemyInBattle("Goliath Bandit", 3));
        }
        if (enemyRanInto == "Goliath Core boss")
        {
            enemies.Add(CreateEnemyInBattle("Goliath Core", 3));
        }
        // Two Outlaw Mechs at positions 2 and 3.
        if (enemyRanInto == "Tyse house")
        {
            enemies.Add(CreateEnemyInBattle("Outlaw Mech", 2));
            enemies.Add(CreateEnemyInBattle("Outlaw Mech", 3));
        }
        // Two Flame Armors flank a Phase Armor, so two Burning Armor buffs and one Phasing buff
        // are in play.
        if (enemyRanInto == "Rivers Boss")
        {
            enemies.Add(CreateEnemyInBattle("Flame Armor", 2));
            enemies.Add(CreateEnemyInBattle("Phase Armor", 3));
            enemies.Add(CreateEnemyInBattle("Flame Armor", 4));
        }
        if (enemyRanInto == "Mid Cave Entrance Boss")
        {
            enemies.Add(CreateEnemyInBattle("Mid Cave Entrance Boss", 3));
        }
        if (enemyRanInto == "Imp")
        {
            enemies.Add(CreateEnemyInBattle("Imp", 2));
        }
        if (enemyRanInto == "Cave Merc")
        {
            enemies.Add(CreateEnemyInBattle("Cave Merc", 1));
            enemies.Add(CreateEnemyInBattle("Cave Merc", 2));
            enemies.Add(CreateEnemyInBattle("Cave Merc", 3));
            enemies.Add(CreateEnemyInBattle("Cave Merc", 4));
        }
        if (enemyRanInto == "Cave Tank")
        {
            enemies.Add(CreateEnemyInBattle("Cave Tank", 2));
            enemies.Add(CreateEnemyInBattle("Cave Tank", 3));
        }
        if (enemyRanInto == "Mid Cave Boss")
        {
            enemies.Add(CreateEnemyInBattle("Mid Cave Boss", 3));
        }
        // Naim Defense 1 to 5 are separate keys for a series of fights, from a four-armor group
        // down to the single Paladin Tank under key 5.
        if (enemyRanInto == "Naim Defense 1")
        {
            enemies.Add(CreateEnemyInBattle("Flame Armor", 1));
            enemies.Add(CreateEnemyInBattle("Dark Phase Armor", 2));
            enemies.Add(CreateEnemyInBattle("Phase Armor", 3));
            enemies.Add(CreateEnemyInBattle("Flame Armor", 4));
        }
        // The three colored Merc Mechs appear only under this key and Naim Defense 4.
        if (enemyRanInto == "Naim Defense 2")
        {
            enemies.Add(CreateEnemyInBattle("Merc Purple Mech", 1));
            enemies.Add(CreateEnemyInBattle("Merc Green Mech", 2));
            enemies.Add(CreateEnemyInBattle("Merc Red Mech", 3));
        }
        if (enemyRanInto == "Naim Defense 3")
        {
            enemies.Add(CreateEnemyInBattle("Merc Ambusher", 1));
            enemies.Add(CreateEnemyInBattle("Merc Ambusher", 2));
            enemies.Add(CreateEnemyInBattle("Merc Ambusher", 3));
            enemies.Add(CreateEnemyInBattle("Merc Ambusher", 4));
        }
        if (enemyRanInto == "Naim Defense 4")
        {
            enemies.Add(CreateEnemyInBattle("Merc Green Mech", 1));
            enemies.Add(CreateEnemyInBattle("Imp", 2));
            enemies.Add(CreateEnemyInBattle("Imp", 3));
            enemies.Add(CreateEnemyInBattle("Merc Purple Mech", 4));
        }
        if (enemyRanInto == "Naim Defense 5")
        {
            enemies.Add(CreateEnemyInBattle("Paladin Tank", 3));
        }
        // Three different enemies fill positions 2 to 4. Two of them carry healing utilities that
        // the Easy pass in GetEnemyData removes.
        if (enemyRanInto == "cave entrance threat")
        {
            enemies.Add(CreateEnemyInBattle("Cave Ranger", 2));
            enemies.Add(CreateEnemyInBattle("Cave Cyborg", 3));
            enemies.Add(CreateEnemyInBattle("Cave Technologist", 4));
        }
        if (enemyRanInto == "Master Technologist Boss")
        {
            enemies.Add(CreateEnemyInBattle("Master Technologist", 3));
        }
        // The four Forest keys each build a different four-enemy mix from Sniper, Mech, Medbot and
        // Targeter, filling every position.
        if (enemyRanInto == "Forest Mech")
        {
            enemies.Add(CreateEnemyInBattle("Forest Sniper", 1));
            enemies.Add(CreateEnemyInBattle("Forest Mech", 2));
            enemies.Add(CreateEnemyInBattle("Forest Mech", 3));
            enemies.Add(CreateEnemyInBattle("Forest Targeter", 4));
        }
        if (enemyRanInto == "Forest Sniper")
        {
            enemies.Add(CreateEnemyInBattle("Forest Sniper", 1));
            enemies.Add(CreateEnemyInBattle("Forest Medbot", 2));
            enemies.Add(CreateEnemyInBattle("Forest Mech", 3));
            enemies.Add(CreateEnemyInBattle("Forest Sniper", 4));
        }
        if (enemyRanInto == "Forest Medbot")
        {
            enemies.Add(CreateEnemyInBattle("Forest Medbot", 1));
            enemies.Add(CreateEnemyInBattle("Forest Medbot", 2));
            enemies.Add(CreateEnemyInBattle("Forest Mech", 3));
            enemies.Add(CreateEnemyInBattle("Forest Sniper", 4));
        }
        if (enemyRanInto == "Forest Targeter")
        {
            enemies.Add(CreateEnemyInBattle("Forest Mech", 1));
            enemies.Add(CreateEnemyInBattle("Forest Mech", 2));
            enemies.Add(CreateEnemyInBattle("Forest Targeter", 3));
            enemies.Add(CreateEnemyInBattle("Forest Medbot", 4));
        }
        // A single Guardian at position 2. On Hard it becomes a mechanic.
        if (enemyRanInto == "Guardian Boss")
        {
            enemies.Add(CreateEnemyInBattle("Guardian", 2));
        }
        // Two Cave Tanks flank the leader, so two permanent Cluster Shot buffs and one Aegis
        // utility are present.
        if (enemyRanInto == "Naim Ambush")
        {
            enemies.Add(CreateEnemyInBattle("Cave Tank", 1));
            enemies.Add(CreateEnemyInBattle("Naim Ambush Mech Leader", 2));
            enemies.Add(CreateEnemyInBattle("Cave Tank", 3));
        }
        if (enemyRanInto == "Giant")
        {
            enemies.Add(CreateEnemyInBattle("Giant", 2));
        }
        // Spawns the same Giant data as the Giant key but at position 3 instead of 2.
        if (enemyRanInto == "Giant intro")
        {
            enemies.Add(CreateEnemyInBattle("Giant", 3));
        }
        if (enemyRanInto == "Training Area Guard")
        {
            enemies.Add(CreateEnemyInBattle("Training Area Guard", 2));
        }
        // Spreadbots at positions 1 and 4 only, leaving 2 and 3 empty.
        if (enemyRanInto == "Training Area Spreadbot")
        {
            enemies.Add(CreateEnemyInBattle("Training Area Spreadbot", 1));
            enemies.Add(CreateEnemyInBattle("Training Area Spreadbot", 4));
        }
        if (enemyRanInto == "Training Area Cyborg")
        {
            enemies.Add(CreateEnemyInBattle("Training Area Cyborg", 1));
            enemies.Add(CreateEnemyInBattle("Training Area Cyborg", 2));
            enemies.Add(CreateEnemyInBattle("Training Area Spreadbot", 3));
            enemies.Add(CreateEnemyInBattle("Training Area Cyborg", 4));
        }
        // Four identical guards, one at each position.
        if (enemyRanInto == "Enemy Camp Prison Guard")
        {
            enemies.Add(CreateEnemyInBattle("Enemy Camp Prison Guard", 1));
            enemies.Add(CreateEnemyInBattle("Enemy Camp Prison Guard", 2));
            enemies.Add(CreateEnemyInBattle("Enemy Camp Prison Guard", 3));
            enemies.Add(CreateEnemyInBattle("Enemy Camp Prison Guard", 4));
        }
        if (enemyRanInto == "Enemy Camp Prison Turret")
        {
            enemies.Add(CreateEnemyInBattle("Enemy Camp Prison Turret", 3));
        }
        if (enemyRanInto == "Armory Guard")
        {
            enemies.Add(CreateEnemyInBattle("Armory Guard Merc", 1));
            enemies.Add(CreateEnemyInBattle("Armory Guard Mech", 2));
            enemies.Add(CreateEnemyInBattle("Armory Guard Merc", 3));
            enemies.Add(CreateEnemyInBattle("Armory Guard Merc", 4));
        }
        // Four Armory Guard Mechs. This key reuses the armory enemy names rather than having its
        // own.
        if (enemyRanInto == "Communications Guard")
        {
            enemies.Add(CreateEnemyInBattle("Armory Guard Mech", 1));
            enemies.Add(CreateEnemyInBattle("Armory Guard Mech", 2));
            enemies.Add(CreateEnemyInBattle("Armory Guard Mech", 3));
            enemies.Add(CreateEnemyInBattle("Armory Guard Mech", 4));
        }
        if (enemyRanInto == "Reaper Boss")
        {
            enemies.Add(CreateEnemyInBattle("Reaper", 2));
        }
        if (enemyRanInto == "Enemy Commander Boss")
        {
            enemies.Add(CreateEnemyInBattle("Enemy Commander Boss", 3));
        }
        // Four copies of the same Shadow Boss enemy. Each has 75 hit points and an unmodified
        // Shadow Armor buff.
        if (enemyRanInto == "Shadow Boss")
        {
            enemies.Add(CreateEnemyInBattle("Shadow Boss", 1));
            enemies.Add(CreateEnemyInBattle("Shadow Boss", 2));
            enemies.Add(CreateEnemyInBattle("Shadow Boss", 3));
            enemies.Add(CreateEnemyInBattle("Shadow Boss", 4));
        }
        // The list may be empty; callers get no other signal that the key was unknown.
        return enemies;
    }

    /// <summary>
    /// Gives every out parameter a default first. A name no block matches still returns empty
    /// weapon, utility and buff lists, both flags false, an empty slot map, animation name plus
    /// "Battle" and the name itself as display name. The names tested are all different, so at most
    /// one per-enemy block runs. The Easy and Hard passes at the end then adjust whatever that
    /// block left, unmatched names included. Indexes such as w[1] refer to the order of Add calls
    /// within the block.
    /// </summary>
    public void GetEnemyData(
        string enemyName,
        out Attributes a,
        out List<Weapon> w,
        out List<Utility> u,
        out List<Buff> buffs,
        out bool isMedbot,
        out bool isMechanic,
        out string animationName,
        out string displayName,
        out Dictionary<Item, int> itemAnimationSlots
        )
    {
        // maybe run start if not already run
        if (itemFactory == null)
        {
            // Covers a call made before this component's Start has run. Without it, every
            // itemFactory.GetItem call below would throw NullReferenceException.
            itemFactory = GetComponent<ItemFactory>();
        }
        // The current difficulty, as chosen at New Game or loaded from a save. A GameObject named
        // "Globals" with a Globals component must exist, or the GetComponent call throws.
        difficulty = GameObject.Find("Globals").GetComponent<Globals>().difficulty;

        // New objects on every call, so no two enemies share an Attributes instance or a list. The
        // difficulty field above is also overwritten on each call, so the current Globals setting
        // applies to each enemy created.
        a = new Attributes();
        w = new List<Weapon>();
        u = new List<Utility>();
        buffs = new List<Buff>();
        isMedbot = false;
        isMechanic = false;
        // For example, "Securibot" gives "SecuribotBattle". Only the tutorial snake block replaces
        // this value.
        animationName = enemyName + "Battle";
        displayName = enemyName;
        // Maps a specific weapon object to an animation slot number. Only the Bandit Leader block
        // adds entries; every other enemy passes this on to SetData empty.
        itemAnimationSlots = new Dictionary<Item, int>();

        // Battle Tutorial
        if (enemyName == "battleTutorialSnake")
        {
            // Thermal armor 99, where the normal Snake has 0, and 11 hit points against its 15.
            a.armor.ballistic = 0;
            a.armor.thermal = 99;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 11;
            a.speed = 8;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Snake Venom"));
            // Reuses the normal snake's animation, so the tutorial needs no separate animation
            // named battleTutorialSnakeBattle.
            animationName = "SnakeBattle";
            displayName = "Tutorial Snake";
        }


        if (enemyName == "Securibot")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 11;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Laser"));
        }

        // 60 hit points and speed 10, with two weapons.
        if (enemyName == "Bandit")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 60;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Rifle"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            // w[1] is the Heavy Laser because it was added second. Only its ammo is capped, at 2;
            // the Rifle keeps whatever ammo GetItem gave it.
            w[1]._ammoRemaining = 2;
        }

        // The first Cannon gets one shot and base damage 75.0, raised to 150 on Easy. The Easy
        // pass at the end halves every weapon's base damage, so on Easy it ends at 75, the same
        // value as on Normal and Hard. The Heavy Laser and the second Cannon are halved from their
        // item values instead.
        if (enemyName == "Bandit Leader")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 65;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            w[0]._ammoRemaining = 1;
            w[0]._baseDamage = 75.0;
            if (difficulty == Difficulty.Easy)
            {
                w[0]._baseDamage = 150;
            }
            // Both Cannons are mapped to animation slot 2. Dictionary.Add throws on a key already
            // present, so w[0] and w[2] must be distinct objects for both entries to go in.
            itemAnimationSlots.Add(w[0], 2);
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            w[1]._ammoRemaining = 2;
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            itemAnimationSlots.Add(w[2], 2);
        }

        // Plain snake: no armor, 15 hit points, one venom weapon. It is used by the Snake key in
        // groups of three.
        if (enemyName == "Snake")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 15;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Snake Venom"));
        }

        // u[0] is the Igniter, limited to 2 uses. On Easy the whole utility list is cleared at the
        // end, so the Igniter is gone.
        if (enemyName == "Outlaw Ambusher")
        {
            a.armor.ballistic = 4;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 25;
            a.speed = 16;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Laser"));
            u.Add((Utility)itemFactory.GetItem("Igniter"));
            u[0]._ammoRemaining = 2;
            if (difficulty == Difficulty.Hard)
            {
                // Hard only: a DeathBlow buff is renamed to "DeathBlow All Laser" after
                // BuffFactory returns it and is made permanent. No other field of it is changed
                // here.
                Buff tempBuff = BuffFactory.GetBuff("DeathBlow");
                tempBuff._name = "DeathBlow All Laser";
                tempBuff._lastsForever = true;
                buffs.Add(tempBuff);
            }
        }

        // Two Heavy Lasers and thermal armor 7. On Hard the final pass raises every armor type by
        // 5, so thermal becomes 12.
        if (enemyName == "Outlaw Mech")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 7;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 100;
            a.speed = 8;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
        }

        // curHitPoints is copied before the Hard check, which changes only speed (9 to 12), so hit
        // points stay at 50.
        if (enemyName == "Kenton Merc")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 50;
            a.speed = 9;
            a.curHitPoints = a.maxHitPoints;
            if (difficulty == Difficulty.Hard)
            {
                a.speed = 12;
            }
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            w.Add((Weapon)itemFactory.GetItem("Rifle"));
            displayName = "Defender";
        }

        // The DeathBlow buff is added on every difficulty, not only Hard, and is renamed to
        // "DeathBlow Corrupted Snake Venom".
        if (enemyName == "Corrupted Snake")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 10;
            a.armor.nuclear = 0;
            a.maxHitPoints = 25;
            a.speed = 15;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Corrupted Snake Venom"));
            Buff tempBuff = BuffFactory.GetBuff("DeathBlow");
            tempBuff._name = "DeathBlow Corrupted Snake Venom";
            tempBuff._lastsForever = true;
            buffs.Add(tempBuff);
        }

        // Chemical armor 99 and 300 hit points, with two weapons and a Catalyst utility.
        if (enemyName == "Corruptor")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 99;
            a.armor.nuclear = 0;
            a.maxHitPoints = 300;
            a.speed = 11;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Corruptor Acid"));
            w.Add((Weapon)itemFactory.GetItem("Corrupted Snake Venom"));
            u.Add((Utility)itemFactory.GetItem("Catalyst"));
            if (difficulty == Difficulty.Hard)
            {
                // Hard only: a permanent Burning Armor whose return damage is moved from thermal
                // to chemical 15. Its ballistic and nuclear return damage keep BuffFactory's
                // values.
                Buff tempBuff = BuffFactory.GetBuff("Burning Armor");
                tempBuff._lastsForever = true;
                tempBuff._durationTurns = 999;
                tempBuff._returnDamage.thermal = 0;
                tempBuff._returnDamage.chemical = 15;
                buffs.Add(tempBuff);
            }
            // This assigns the same value the default already set.
            displayName = "Corruptor";
        }

        // curHitPoints is set only after the Hard check so it follows the raised maximum. That
        // gives 50 on Normal and 70 on Hard; on Easy, 50 is halved to 25 at the end.
        if (enemyName == "Swamp Imp")
        {
            a.armor.ballistic = 2;
            a.armor.thermal = 4;
            a.armor.chemical = 3;
            a.armor.nuclear = 0;
            a.maxHitPoints = 50;
            a.speed = 9;
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            if (difficulty == Difficulty.Hard)
            {
                a.speed = 11;
                a.maxHitPoints = 70;
            }
            a.curHitPoints = a.maxHitPoints;
        }

        // Both Hard checks test the same condition, so Hard gives Lead Shield, Gas Mask and
        // isMechanic together. On Easy all utility slots are cleared at the end, leaving only the
        // Gatling Gun.
        if (enemyName == "Swamp Herder")
        {
            a.armor.ballistic = 2;
            a.armor.thermal = 4;
            a.armor.chemical = 3;
            a.armor.nuclear = 0;
            a.maxHitPoints = 90;
            a.speed = 15;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            u.Add((Utility)itemFactory.GetItem("Shield Wall"));
            u.Add((Utility)itemFactory.GetItem("Heat Sink"));
            if (difficulty == Difficulty.Hard)
            {
                u.Add((Utility)itemFactory.GetItem("Lead Shield"));
                u.Add((Utility)itemFactory.GetItem("Gas Mask"));
            }
            if (difficulty == Difficulty.Hard)
            {
                isMechanic = true;
            }
        }

        // No weapons or utilities, speed 0, armor 9999 of every type and 99999 hit points. Its
        // effect in battle comes from the permanent Lamp buff. On Hard the final pass makes each
        // armor value 10004.
        if (enemyName == "Lamp")
        {
            a.armor.ballistic = 9999;
            a.armor.thermal = 9999;
            a.armor.chemical = 9999;
            a.armor.nuclear = 9999;
            a.maxHitPoints = 99999;
            a.speed = 0;
            a.curHitPoints = a.maxHitPoints;
            Buff tempBuff = BuffFactory.GetBuff("Lamp");
            tempBuff._lastsForever = true;
            tempBuff._durationTurns = 999;
            buffs.Add(tempBuff);
        }

        // Armor 30 of every type. w[1] is the Acid Bomb, limited to one shot; the Gatling Gun and
        // VX Gas keep GetItem's ammo.
        if (enemyName == "Swamp Boss")
        {
            a.armor.ballistic = 30;
            a.armor.thermal = 30;
            a.armor.chemical = 30;
            a.armor.nuclear = 30;
            a.maxHitPoints = 200;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            w.Add((Weapon)itemFactory.GetItem("Acid Bomb"));
            w[1]._ammoRemaining = 1;
            w.Add((Weapon)itemFactory.GetItem("VX Gas"));
            // Hard adds a permanent Retaliation buff. On Easy the armor is halved to 15 and the
            // hit points to 100.
            if (difficulty == Difficulty.Hard)
            {
                Buff tempBuff = BuffFactory.GetBuff("Retaliation");
                tempBuff._lastsForever = true;
                tempBuff._durationTurns = 999;
                buffs.Add(tempBuff);
            }
        }

        // Every stat is set here, but no items or buffs are added, so SetData receives empty
        // weapon and utility lists.
        if (enemyName == "Broen")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 5;
            a.speed = 1;
            a.curHitPoints = a.maxHitPoints;
        }

        // Two Cannons. Hard doubles the maximum from 60 to 120 before curHitPoints copies it, and
        // the final Hard pass adds 5 to every armor type, so ballistic becomes 10.
        if (enemyName == "Army Tank")
        {
            a.armor.ballistic = 5;
            a.armor.thermal = 1;
            a.armor.chemical = 3;
            a.armor.nuclear = 0;
            a.maxHitPoints = 60;
            a.speed = 7;
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            if (difficulty == Difficulty.Hard)
            {
                a.maxHitPoints = 120;
            }
            a.curHitPoints = a.maxHitPoints;
        }

        // curHitPoints is assigned twice so it follows the Hard maximum of 75. On Hard the armor
        // raises stack: +10 here and +5 in the final pass, so each type goes from 0 to 15.
        if (enemyName == "Army Commando")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 60;
            a.speed = 15;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            if (difficulty == Difficulty.Hard)
            {
                a.maxHitPoints = 75;
                a.armor.ballistic += 10;
                a.armor.chemical += 10;
                a.armor.nuclear += 10;
                a.armor.thermal += 10;
            }
            a.curHitPoints = a.maxHitPoints;
        }

        // u[0] is Explosive Rounds, limited to 2 uses; the Igniter at u[1] keeps GetItem's ammo.
        if (enemyName == "Army Merc")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 5;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 28;
            a.speed = 9;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Rifle"));
            w.Add((Weapon)itemFactory.GetItem("Laser"));
            u.Add((Utility)itemFactory.GetItem("Explosive Rounds"));
            u.Add((Utility)itemFactory.GetItem("Igniter"));
            u[0]._ammoRemaining = 2;
            if (difficulty == Difficulty.Hard)
            {
                // Hard fetches the buff by the full name "DeathBlow Gatling Gun" and does not
                // rename it.
                Buff tempBuff = BuffFactory.GetBuff("DeathBlow Gatling Gun");
                tempBuff._lastsForever = true;
                tempBuff._durationTurns = 999;
                buffs.Add(tempBuff);
            }
        }

        // The Medkit at u[0] has 2 uses, or 5 on Hard, where speed also rises to 15. On Easy the
        // utility list is cleared, so the creature cannot heal.
        if (enemyName == "Sea Creature")
        {
            a.armor.ballistic = 5;
            a.armor.thermal = 0;
            a.armor.chemical = 20;
            a.armor.nuclear = 10;
            a.maxHitPoints = 40;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Corrupted Snake Venom"));
            u.Add((Utility)itemFactory.GetItem("Medkit"));
            u[0]._ammoRemaining = 2;
            if (difficulty == Difficulty.Hard)
            {
                u[0]._ammoRemaining = 5;
                a.speed = 15;
            }
        }

        // Two Cannons and two Rifles, plus a Heavy Laser on Hard. Cluster Shot is the only
        // utility, so it is always u[0], with 2 uses.
        if (enemyName == "Battle Camp Boss")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 220;
            a.speed = 15;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            w.Add((Weapon)itemFactory.GetItem("Rifle"));
            w.Add((Weapon)itemFactory.GetItem("Rifle"));
            if (difficulty == Difficulty.Hard)
            {
                w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            }
            u.Add((Utility)itemFactory.GetItem("Cluster Shot"));
            u[0]._ammoRemaining = 2;
        }

        // Chemical and nuclear armor 99. The Particle Beam gets 99 ammo, and the Phasing buff is
        // made permanent with a 999-turn duration.
        if (enemyName == "Phase Armor")
        {
            a.armor.ballistic = 5;
            a.armor.thermal = 5;
            a.armor.chemical = 99;
            a.armor.nuclear = 99;
            a.maxHitPoints = 40;
            a.speed = 11;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Particle Beam"));
            w[0]._ammoRemaining = 99;
            Buff tempBuff = BuffFactory.GetBuff("Phasing");
            tempBuff._lastsForever = true;
            tempBuff._durationTurns = 999;
            buffs.Add(tempBuff);
        }

        // Same armor layout as Phase Armor but with 100 hit points and a Neutron Bomb. Speed is 4,
        // or 7 on Hard.
        if (enemyName == "Dark Phase Armor")
        {
            a.armor.ballistic = 3;
            a.armor.thermal = 3;
            a.armor.chemical = 99;
            a.armor.nuclear = 99;
            a.maxHitPoints = 100;
            a.speed = 4;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Neutron Bomb"));
            w[0]._ammoRemaining = 99;
            if (difficulty == Difficulty.Hard)
            {
                a.speed = 7;
            }
            Buff tempBuff = BuffFactory.GetBuff("Phasing");
            tempBuff._lastsForever = true;
            tempBuff._durationTurns = 999;
            buffs.Add(tempBuff);
        }

        // Hard raises nuclear armor to 99, and the final Hard pass then adds 5 to every type, so
        // thermal and nuclear both end at 104. The Burning Armor buff keeps BuffFactory's return
        // damage.
        if (enemyName == "Flame Armor")
        {
            a.armor.ballistic = 5;
            a.armor.thermal = 99;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 50;
            a.speed = 8;
            a.curHitPoints = a.maxHitPoints;
            if (difficulty == Difficulty.Hard)
            {
                a.armor.nuclear = 99;
            }
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            Buff tempBuff = BuffFactory.GetBuff("Burning Armor");
            tempBuff._lastsForever = true;
            tempBuff._durationTurns = 999;
            buffs.Add(tempBuff);
        }

        // Differs from Flame Armor in speed 15, Heavy Laser ammo 99 at w[1], and a Burning Armor
        // buff whose thermal return damage is set to 35.
        if (enemyName == "Dark Flame Armor")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 99;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 50;
            a.speed = 15;
            a.curHitPoints = a.maxHitPoints;
            if (difficulty == Difficulty.Hard)
            {
                a.armor.nuclear = 99;
            }
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            w[1]._ammoRemaining = 99;
            Buff tempBuff = BuffFactory.GetBuff("Burning Armor");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            tempBuff._returnDamage.thermal = 35;
            buffs.Add(tempBuff);
        }

        // Both weapons get 99 ammo. Hard raises thermal armor from 5 to 20, and the final pass
        // makes it 25.
        if (enemyName == "Bruno Mech")
        {
            a.armor.ballistic = 20;
            a.armor.thermal = 5;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 100;
            a.speed = 12;
            a.curHitPoints = a.maxHitPoints;
            if (difficulty == Difficulty.Hard)
            {
                a.armor.thermal = 20;
            }
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            w[0]._ammoRemaining = 99;
            w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            w[1]._ammoRemaining = 99;
        }

        // The Venom Grenade is built in a local variable so its ammo is set to 2 before it joins
        // the list as the third weapon. The Burning Armor buff returns 10 thermal on every
        // difficulty.
        if (enemyName == "Goliath Bandit")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 10;
            a.armor.chemical = 10;
            a.armor.nuclear = 0;
            a.maxHitPoints = 120;
            a.speed = 9;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Corrosive Shot"));
            w[0]._ammoRemaining = 99;
            w.Add((Weapon)itemFactory.GetItem("Grenade"));
            w[1]._ammoRemaining = 2;
            if (difficulty == Difficulty.Hard)
            {
                a.armor.ballistic = 10;
                Weapon tempWeapon = (Weapon)itemFactory.GetItem("Venom Grenade");
                tempWeapon._ammoRemaining = 2;
                w.Add(tempWeapon);
            }
            Buff tempBuff = BuffFactory.GetBuff("Burning Armor");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            tempBuff._returnDamage.thermal = 10;
            buffs.Add(tempBuff);
        }

        // Burning Armor with thermal return 20, plus a permanent Phasing buff. Hard raises
        // chemical and nuclear armor to 20, and the final pass makes them 25.
        if (enemyName == "Goliath Core")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 10;
            a.armor.chemical = 10;
            a.armor.nuclear = 5;
            a.maxHitPoints = 60;
            a.speed = 11;
            a.curHitPoints = a.maxHitPoints;
            if (difficulty == Difficulty.Hard)
            {
                a.armor.chemical = 20;
                a.armor.nuclear = 20;
            }
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            w[0]._ammoRemaining = 99;
            Buff tempBuff = BuffFactory.GetBuff("Burning Armor");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            tempBuff._returnDamage.thermal = 20;
            buffs.Add(tempBuff);
            // The variable is reused for the second buff. The first buff is already in the list,
            // so reassigning the variable does not remove it.
            tempBuff = BuffFactory.GetBuff("Phasing");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            buffs.Add(tempBuff);
        }

        // The Venom Grenade gets 99 ammo, and Hard adds a Gatling Gun as a second weapon. Shadow
        // Armor is made permanent with 15 nuclear return damage.
        if (enemyName == "Mid Cave Entrance Boss")
        {
            a.armor.ballistic = 15;
            a.armor.thermal = 15;
            a.armor.chemical = 15;
            a.armor.nuclear = 0;
            a.maxHitPoints = 70;
            a.speed = 9;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Venom Grenade"));
            w[0]._ammoRemaining = 99;
            if (difficulty == Difficulty.Hard)
            {
                w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            }
            Buff tempBuff = BuffFactory.GetBuff("Shadow Armor");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            tempBuff._returnDamage.nuclear = 15;
            buffs.Add(tempBuff);
        }

        // Speed 25, or 35 on Hard, the highest speed set in this table. Its only weapon is a
        // Fireball with 99 ammo.
        if (enemyName == "Imp")
        {
            a.armor.ballistic = 5;
            a.armor.thermal = 20;
            a.armor.chemical = 7;
            a.armor.nuclear = 20;
            a.maxHitPoints = 70;
            a.speed = 25;
            a.curHitPoints = a.maxHitPoints;
            if (difficulty == Difficulty.Hard)
            {
                a.speed = 35;
            }
            w.Add((Weapon)itemFactory.GetItem("Fireball"));
            w[0]._ammoRemaining = 99;
        }

        // Explosive Rounds at u[0] has one use. The DeathBlow buff fetched as "DeathBlow Gatling
        // Gun" is renamed to "DeathBlow All Gatling Gun" on Hard before it is added, so exactly
        // one buff is listed on any difficulty.
        if (enemyName == "Cave Merc")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 15;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 50;
            a.speed = 12;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            u.Add((Utility)itemFactory.GetItem("Explosive Rounds"));
            u[0]._ammoRemaining = 1;
            Buff tempBuff = BuffFactory.GetBuff("DeathBlow Gatling Gun");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            if (difficulty == Difficulty.Hard)
            {
                tempBuff._name = "DeathBlow All Gatling Gun";
            }
            buffs.Add(tempBuff);
        }

        // Here Cluster Shot is a permanent buff taken from BuffFactory, while the Battle Camp Boss
        // carries Cluster Shot as a utility from ItemFactory.
        if (enemyName == "Cave Tank")
        {
            a.armor.ballistic = 20;
            a.armor.thermal = 5;
            a.armor.chemical = 10;
            a.armor.nuclear = 10;
            a.maxHitPoints = 100;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Particle Beam"));
            Buff tempBuff = BuffFactory.GetBuff("Cluster Shot");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            buffs.Add(tempBuff);
        }

        // Acid Bomb has 1 shot and Napalm 3, both raised to 99 on Hard; VX Gas has 99 on every
        // difficulty. A permanent Retaliation buff is always added.
        if (enemyName == "Mid Cave Boss")
        {
            a.armor.ballistic = 15;
            a.armor.thermal = 15;
            a.armor.chemical = 15;
            a.armor.nuclear = 0;
            a.maxHitPoints = 250;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Acid Bomb"));
            w[0]._ammoRemaining = 1;
            w.Add((Weapon)itemFactory.GetItem("Napalm"));
            w[1]._ammoRemaining = 3;
            w.Add((Weapon)itemFactory.GetItem("VX Gas"));
            w[2]._ammoRemaining = 99;
            if (difficulty == Difficulty.Hard)
            {
                w[0]._ammoRemaining = 99;
                w[1]._ammoRemaining = 99;
            }
            Buff tempBuff = BuffFactory.GetBuff("Retaliation");
            tempBuff._durationTurns = 999;
            tempBuff._lastsForever = true;
            buffs.Add(tempBuff);
        }

        // Armor 10 of every type. Aegis at u[0] has one use, or 99 on Hard. On Easy the utility
        // list is cleared, so there is no Aegis at all.
        if (enemyName == "Naim Ambush Mech Leader")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 10;
            a.armor.chemical = 10;
            a.armor.nuclear = 10;
            a.maxHitPoints = 50;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Railgun"));
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            u.Add((Utility)itemFactory.GetItem("Aegis"));
            u[0]._ammoRemaining = 1;
            if (difficulty == Difficulty.Hard)
            {
                u[0]._ammoRemaining = 99;
            }
        }

        // The Railgun at w[0] has one shot, four on Hard. The Gatling Gun keeps GetItem's ammo.
        if (enemyName == "Merc Purple Mech")
        {
            a.armor.ballistic = 30;
            a.armor.thermal = 10;
            a.armor.chemical = 0;
            a.armor.nuclear = 30;
            a.maxHitPoints = 50;
            a.speed = 8;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Railgun"));
            w[0]._ammoRemaining = 1;
            w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            if (difficulty == Difficulty.Hard)
            {
                w[0]._ammoRemaining = 4;
            }
        }

        // The Flux Beam at w[0] has 2 shots, or 7 on Hard. VX Gas has 99 on every difficulty.
        if (enemyName == "Merc Green Mech")
        {
            a.armor.ballistic = 30;
            a.armor.thermal = 30;
            a.armor.chemical = 7;
            a.armor.nuclear = 7;
            a.maxHitPoints = 70;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Flux Beam"));
            w[0]._ammoRemaining = 2;
            w.Add((Weapon)itemFactory.GetItem("VX Gas"));
            w[1]._ammoRemaining = 99;
            if (difficulty == Difficulty.Hard)
            {
                w[0]._ammoRemaining = 7;
            }
        }

        // Only the Normal check touches ammo here. Magma Blast at w[1] gets 4 shots on Normal and
        // keeps GetItem's value on Easy and Hard.
        if (enemyName == "Merc Red Mech")
        {
            a.armor.ballistic = 7;
            a.armor.thermal = 7;
            a.armor.chemical = 7;
            a.armor.nuclear = 7;
            a.maxHitPoints = 100;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            w.Add((Weapon)itemFactory.GetItem("Magma Blast"));
            if (difficulty == Difficulty.Normal)
            {
                w[1]._ammoRemaining = 4;
            }
        }

        // Burning Armor is added both as a utility and as a buff. The Railgun has 4 shots, or 7 on
        // Hard, and the Particle Beam 99.
        if (enemyName == "Paladin Tank")
        {
            a.armor.ballistic = 30;
            a.armor.thermal = 10;
            a.armor.chemical = 15;
            a.armor.nuclear = 30;
            a.maxHitPoints = 250;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Railgun"));
            w[0]._ammoRemaining = 4;
            w.Add((Weapon)itemFactory.GetItem("Particle Beam"));
            w[1]._ammoRemaining = 99;
            if (difficulty == Difficulty.Hard)
            {
                w[0]._ammoRemaining = 7;
            }
            u.Add((Utility)itemFactory.GetItem("Burning Armor"));
            // The buff returns ballistic instead of thermal damage, 20 or 50 on Hard, for 99
            // turns. _lastsForever is not set here, so it keeps BuffFactory's value.
            Buff tempBuff = BuffFactory.GetBuff("Burning Armor");
            tempBuff._returnDamage.ballistic = 20;
            tempBuff._returnDamage.thermal = 0;
            tempBuff._durationTurns = 99;
            if (difficulty == Difficulty.Hard)
            {
                tempBuff._returnDamage.ballistic = 50;
            }
            buffs.Add(tempBuff);
            if (difficulty == Difficulty.Hard)
            {
                // Hard only: Nanogenes for 99 turns, fetched into the same variable after the
                // first buff is already in the list.
                tempBuff = BuffFactory.GetBuff("Nanogenes");
                tempBuff._durationTurns = 99;
                buffs.Add(tempBuff);
            }
        }

        // No armor and 100 hit points. Aegis at u[0] has 2 uses, or 99 on Hard. The DeathBlow Acid
        // Bomb buff lasts 99 turns and does not set _lastsForever.
        if (enemyName == "Merc Ambusher")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 100;
            a.speed = 13;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Magma Blast"));
            w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            u.Add((Utility)itemFactory.GetItem("Aegis"));
            u[0]._ammoRemaining = 2;
            if (difficulty == Difficulty.Hard)
            {
                u[0]._ammoRemaining = 99;
            }
            Buff tempBuff = BuffFactory.GetBuff("DeathBlow Acid Bomb");
            tempBuff._durationTurns = 99;
            buffs.Add(tempBuff);
        }

        // 130 hit points and mixed armor. Hard adds Magma Blast as a third weapon.
        if (enemyName == "Cave Ranger")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 15;
            a.armor.chemical = 15;
            a.armor.nuclear = 10;
            a.maxHitPoints = 130;
            a.speed = 9;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Particle Beam"));
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            if (difficulty == Difficulty.Hard)
            {
                w.Add((Weapon)itemFactory.GetItem("Magma Blast"));
            }
        }

        // The Medkit at u[0] has 3 uses on Normal and Hard. On Easy it is removed with the rest of
        // the utility list.
        if (enemyName == "Cave Cyborg")
        {
            a.armor.ballistic = 20;
            a.armor.thermal = 20;
            a.armor.chemical = 10;
            a.armor.nuclear = 20;
            a.maxHitPoints = 120;
            a.speed = 15;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Heavy Laser"));
            u.Add((Utility)itemFactory.GetItem("Medkit"));
            u[0]._ammoRemaining = 3;
        }

        // Thermal armor 150 makes heat weapons nearly useless against it. It has a Heavy Medkit
        // with 4 uses.
        if (enemyName == "Cave Technologist")
        {
            a.armor.ballistic = 20;
            a.armor.thermal = 150;
            a.armor.chemical = 5;
            a.armor.nuclear = 5;
            a.maxHitPoints = 90;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Acid Bomb"));
            u.Add((Utility)itemFactory.GetItem("Heavy Medkit"));
            u[0]._ammoRemaining = 4;
        }

        // Five weapons; the Atomic Warhead at w[0] is limited to one shot. Ballistic armor 150 and
        // 300 hit points. Hard raises speed to 15.
        if (enemyName == "Master Technologist")
        {
            a.armor.ballistic = 150;
            a.armor.thermal = 15;
            a.armor.chemical = 15;
            a.armor.nuclear = 15;
            a.maxHitPoints = 300;
            a.speed = 9;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Atomic Warhead"));
            w[0]._ammoRemaining = 1;
            w.Add((Weapon)itemFactory.GetItem("Neutron Bomb"));
            w.Add((Weapon)itemFactory.GetItem("Acid Bomb"));
            w.Add((Weapon)itemFactory.GetItem("Napalm"));
            w.Add((Weapon)itemFactory.GetItem("Plasma Cannon"));
            u.Add((Utility)itemFactory.GetItem("Heavy Medkit"));
            u[0]._ammoRemaining = 3;
            if (difficulty == Difficulty.Hard)
            {
                a.speed = 15;
            }
        }

        // The only enemy that can set isMedbot, and only on Hard. Hard also gives its Heavy Medkit
        // 5 uses and speed 15. Both Hard checks test the same condition. On Easy the Heavy Medkit
        // is removed.
        if (enemyName == "Forest Medbot")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 15;
            a.armor.chemical = 30;
            a.armor.nuclear = 10;
            a.maxHitPoints = 100;
            a.speed = 12;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Ice Beam"));
            w.Add((Weapon)itemFactory.GetItem("VX Gas"));
            u.Add((Utility)itemFactory.GetItem("Heavy Medkit"));
            u[0]._ammoRemaining = 2;
            if (difficulty == Difficulty.Hard)
            {
                u[0]._ammoRemaining = 5;
                a.speed = 15;
            }
            if (difficulty == Difficulty.Hard)
            {
                isMedbot = true;
            }
        }

        // Hard sets both hit point fields to 250 directly, so they stay equal without copying one
        // from the other.
        if (enemyName == "Forest Mech")
        {
            a.armor.ballistic = 30;
            a.armor.thermal = 15;
            a.armor.chemical = 10;
            a.armor.nuclear = 35;
            a.maxHitPoints = 150;
            a.speed = 8;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Gatling Gun"));
            if (difficulty == Difficulty.Hard)
            {
                a.curHitPoints = 250;
                a.maxHitPoints = 250;
            }
        }

        // u[0] is the Heavy Medkit with 2 uses; the Piercing Round at u[1] keeps GetItem's ammo.
        // Hard sets both hit point fields to 200.
        if (enemyName == "Forest Targeter")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 20;
            a.armor.chemical = 30;
            a.armor.nuclear = 10;
            a.maxHitPoints = 90;
            a.speed = 9;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Cannon"));
            u.Add((Utility)itemFactory.GetItem("Heavy Medkit"));
            u[0]._ammoRemaining = 2;
            u.Add((Utility)itemFactory.GetItem("Piercing Round"));
            if (difficulty == Difficulty.Hard)
            {
                a.maxHitPoints = 200;
                a.curHitPoints = 200;
            }
        }

        // No armor. The Accelerator at u[0] has one use. Hard doubles hit points from 75 to 150 by
        // setting both fields.
        if (enemyName == "Forest Sniper")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 75;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Wave Beam"));
            u.Add((Utility)itemFactory.GetItem("Accelerator"));
            u[0]._ammoRemaining = 1;
            if (difficulty == Difficulty.Hard)
            {
                a.curHitPoints = 150;
                a.maxHitPoints = 150;
            }
        }

        // Four weapons in fixed order. Magma Blast, Railgun and Flux Beam each have one shot, and
        // the Wave Beam at w[3] has 99. Hard gives speed 25 and isMechanic through two checks of
        // the same condition.
        if (enemyName == "Guardian")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 10;
            a.armor.chemical = 100;
            a.armor.nuclear = 100;
            a.maxHitPoints = 500;
            a.speed = 17;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Magma Blast"));
            w[0]._ammoRemaining = 1;
            w.Add((Weapon)itemFactory.GetItem("Railgun"));
            w[1]._ammoRemaining = 1;
            w.Add((Weapon)itemFactory.GetItem("Flux Beam"));
            w[2]._ammoRemaining = 1;
            w.Add((Weapon)itemFactory.GetItem("Wave Beam"));
            w[3]._ammoRemaining = 99;
            u.Add((Utility)itemFactory.GetItem("Speed Boost"));
            u.Add((Utility)itemFactory.GetItem("Ammo Pack"));
            if (difficulty == Difficulty.Hard)
            {
                a.speed = 25;
            }
            if (difficulty == Difficulty.Hard)
            {
                isMechanic = true;
            }
        }

        // Hard raises speed to 17, the maximum to 500 and Ammo Pack uses to 99. curHitPoints
        // copies the maximum afterwards, so it is 300, 500 on Hard, and 150 on Easy after halving.
        if (enemyName == "Giant")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 10;
            a.armor.chemical = 10;
            a.armor.nuclear = 10;
            a.maxHitPoints = 300;
            a.speed = 12;
            w.Add((Weapon)itemFactory.GetItem("Boulder"));
            u.Add((Utility)itemFactory.GetItem("Ammo Pack"));
            u[0]._ammoRemaining = 1;
            if (difficulty == Difficulty.Hard)
            {
                u[0]._ammoRemaining = 99;
                a.speed = 17;
                a.maxHitPoints = 500;
            }
            a.curHitPoints = a.maxHitPoints;
        }

        // The Hard branch copies its new maximum of 350 into curHitPoints. Full Retaliation lasts
        // 99 turns and does not set _lastsForever.
        if (enemyName == "Training Area Guard")
        {
            a.armor.ballistic = 10;
            a.armor.thermal = 10;
            a.armor.chemical = 10;
            a.armor.nuclear = 10;
            a.maxHitPoints = 200;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            if (difficulty == Difficulty.Hard)
            {
                a.maxHitPoints = 350;
                a.curHitPoints = a.maxHitPoints;
            }
            w.Add((Weapon)itemFactory.GetItem("Wave Beam"));
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            u.Add((Utility)itemFactory.GetItem("Ammo Pack"));
            u[0]._ammoRemaining = 1;
            Buff tempBuff = BuffFactory.GetBuff("Full Retaliation");
            tempBuff._durationTurns = 99;
            buffs.Add(tempBuff);
        }

        // Speed 4 and chemical armor 50. Its only weapon is a Flux Beam, paired with a 99-turn
        // "DeathBlow All Railgun" buff on every difficulty.
        if (enemyName == "Training Area Spreadbot")
        {
            a.armor.ballistic = 20;
            a.armor.thermal = 10;
            a.armor.chemical = 50;
            a.armor.nuclear = 20;
            a.maxHitPoints = 200;
            a.speed = 4;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Flux Beam"));
            Buff tempBuff = BuffFactory.GetBuff("DeathBlow All Railgun");
            tempBuff._durationTurns = 99;
            buffs.Add(tempBuff);
        }

        // Speed 25 and a Catalyst utility with 99 uses. Hard adds a 99-turn DeathBlow Plasma
        // Cannon buff.
        if (enemyName == "Training Area Cyborg")
        {
            a.armor.ballistic = 25;
            a.armor.thermal = 0;
            a.armor.chemical = 50;
            a.armor.nuclear = 0;
            a.maxHitPoints = 120;
            a.speed = 25;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Flux Beam"));
            u.Add((Utility)itemFactory.GetItem("Catalyst"));
            u[0]._ammoRemaining = 99;
            if (difficulty == Difficulty.Hard)
            {
                Buff tempBuff = BuffFactory.GetBuff("DeathBlow Plasma Cannon");
                tempBuff._durationTurns = 99;
                buffs.Add(tempBuff);
            }
        }

        // Two Particle Beams, plus a Wave Beam on Hard.
        if (enemyName == "Enemy Camp Prison Guard")
        {
            a.armor.ballistic = 5;
            a.armor.thermal = 10;
            a.armor.chemical = 15;
            a.armor.nuclear = 0;
            a.maxHitPoints = 150;
            a.speed = 7;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Particle Beam"));
            w.Add((Weapon)itemFactory.GetItem("Particle Beam"));
            if (difficulty == Difficulty.Hard)
            {
                w.Add((Weapon)itemFactory.GetItem("Wave Beam"));
            }
        }

        // 800 hit points and no armor. The permanent Burning Armor buff returns 50 ballistic
        // damage. Hard raises speed from 5 to 9.
        if (enemyName == "Enemy Camp Prison Turret")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 800;
            a.speed = 5;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Railgun"));
            u.Add((Utility)itemFactory.GetItem("Ammo Pack"));
            if (difficulty == Difficulty.Hard)
            {
                a.speed = 9;
            }

            Buff tempBuff = BuffFactory.GetBuff("Burning Armor");
            tempBuff._returnDamage.ballistic = 50;
            tempBuff._lastsForever = true;
            tempBuff._durationTurns = 99;
            buffs.Add(tempBuff);

        }

        // Four weapons, 500 hit points and speed 25 on every difficulty. Hard adds a permanent
        // Retaliation buff.
        if (enemyName == "Reaper")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 500;
            a.speed = 25;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Plasma Cannon"));
            w.Add((Weapon)itemFactory.GetItem("Wave Beam"));
            w.Add((Weapon)itemFactory.GetItem("Railgun"));
            w.Add((Weapon)itemFactory.GetItem("Devourer"));

            if (difficulty == Difficulty.Hard)
            {
                Buff tempBuff = BuffFactory.GetBuff("Retaliation");
                tempBuff._durationTurns = 999;
                tempBuff._lastsForever = true;
                buffs.Add(tempBuff);
            }
        }

        // Thermal armor 50 and a Plutonium Isotope utility, which Easy removes. Hard adds a
        // permanent "DeathBlow All Wave Beam" buff.
        if (enemyName == "Armory Guard Merc")
        {
            a.armor.ballistic = 15;
            a.armor.thermal = 50;
            a.armor.chemical = 30;
            a.armor.nuclear = 10;
            a.maxHitPoints = 100;
            a.speed = 10;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Particle Beam"));
            u.Add((Utility)itemFactory.GetItem("Plutonium Isotope"));
            if (difficulty == Difficulty.Hard)
            {
                Buff tempBuff = BuffFactory.GetBuff("DeathBlow All Wave Beam");
                tempBuff._durationTurns = 999;
                tempBuff._lastsForever = true;
                buffs.Add(tempBuff);
            }
        }

        // Hard replaces the armor values outright, and the final pass then adds 5, giving 55, 55,
        // 35 and 55.
        if (enemyName == "Armory Guard Mech")
        {
            a.armor.ballistic = 30;
            a.armor.thermal = 30;
            a.armor.chemical = 15;
            a.armor.nuclear = 30;
            a.maxHitPoints = 150;
            a.speed = 8;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Wave Beam"));
            w.Add((Weapon)itemFactory.GetItem("Wave Beam"));

            if (difficulty == Difficulty.Hard)
            {
                a.armor.ballistic = 50;
                a.armor.thermal = 50;
                a.armor.chemical = 30;
                a.armor.nuclear = 50;
            }
        }

        // 1000 hit points, or 500 after Easy halving. It has five weapons, with the Plasma Cannon
        // limited to 3 shots, and two utilities with 3 uses each. Normal adds Retaliation and Hard
        // adds Full Retaliation; Easy gets neither buff, and its utilities are cleared.
        if (enemyName == "Enemy Commander Boss")
        {
            a.armor.ballistic = 60;
            a.armor.thermal = 30;
            a.armor.chemical = 30;
            a.armor.nuclear = 30;
            a.maxHitPoints = 1000;
            a.speed = 15;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Plasma Cannon"));
            w[0]._ammoRemaining = 3;
            w.Add((Weapon)itemFactory.GetItem("Railgun"));
            w.Add((Weapon)itemFactory.GetItem("Wave Beam"));
            w.Add((Weapon)itemFactory.GetItem("Devourer"));
            w.Add((Weapon)itemFactory.GetItem("Rocket Launcher"));
            u.Add((Utility)itemFactory.GetItem("Repairer"));
            u[0]._ammoRemaining = 3;
            u.Add((Utility)itemFactory.GetItem("Ammo Pack"));
            u[1]._ammoRemaining = 3;
            if (difficulty == Difficulty.Normal)
            {
                Buff tempBuff = BuffFactory.GetBuff("Retaliation");
                tempBuff._durationTurns = 999;
                tempBuff._lastsForever = true;
                buffs.Add(tempBuff);
            }
            if (difficulty == Difficulty.Hard)
            {
                Buff tempBuff = BuffFactory.GetBuff("Full Retaliation");
                tempBuff._durationTurns = 999;
                tempBuff._lastsForever = true;
                buffs.Add(tempBuff);
            }
        }

        // The Shadow Armor buff is added exactly as BuffFactory returns it, with none of the
        // duration, permanence or return damage changes the Mid Cave Entrance Boss applies.
        if (enemyName == "Shadow Boss")
        {
            a.armor.ballistic = 0;
            a.armor.thermal = 0;
            a.armor.chemical = 0;
            a.armor.nuclear = 0;
            a.maxHitPoints = 75;
            a.speed = 20;
            a.curHitPoints = a.maxHitPoints;
            w.Add((Weapon)itemFactory.GetItem("Shadow Attack"));
            Buff tempBuff = BuffFactory.GetBuff("Shadow Armor");
            buffs.Add(tempBuff);
        }

        // apply mods for easy mode
        if (difficulty == Difficulty.Easy)
        {
            u.Clear();  // enemies cant use medkits on easy mode
            // Runs after the per-enemy block, so it halves whatever values that block left. For
            // example, the Swamp Boss's armor of 30 drops to 15. Halving maximum and current hit
            // points together keeps them equal: a Bandit's 60 and 60 become 30 and 30.
            a.armor.ballistic = a.armor.ballistic / 2;
            a.armor.thermal = a.armor.thermal / 2;
            a.armor.chemical = a.armor.chemical / 2;
            a.armor.nuclear = a.armor.nuclear / 2;
            a.maxHitPoints = a.maxHitPoints / 2;
            a.curHitPoints = a.curHitPoints / 2;

            // weapons
            foreach (Weapon tempWeapon in w)
            {
                // Only base damage is changed; ammo and other weapon fields are kept. Because this
                // runs last, the Bandit Leader's Easy Cannon value of 150 ends at 75.
                tempWeapon._baseDamage = tempWeapon._baseDamage / 2.0;
            }
        }

        // apply mods for hard mode
        if (difficulty == Difficulty.Hard)
        {
            // Added on top of every per-enemy value, including the Hard-only ones. A Securibot's
            // armor of 0 becomes 5, and the Lamp's 9999 becomes 10004.
            a.armor.ballistic += 5;
            a.armor.thermal += 5;
            a.armor.chemical += 5;
            a.armor.nuclear += 5;
        }
    }

    /// <summary>
    /// Requires enemyInBattlePrefab to carry EnemyInBattle and SpriteAnimation components, and
    /// requires an active GameObject named "Battle". GameObject.Find returns null when there is
    /// none, and the .transform access then throws after the instance is created but before any
    /// data is loaded. The position is passed unchecked to SetData.
    /// </summary>
    public EnemyInBattle CreateEnemyInBattle(string enemyName, int position)
    {
        GameObject newEnemy = Instantiate(enemyInBattlePrefab);
        // Unity throws when a tag that is not defined in the project's tag list is assigned, so
        // "EnemyInBattle" must exist there.
        newEnemy.tag = "EnemyInBattle";
        // SetParent with one argument keeps the instance's world position while placing it under
        // Battle in the hierarchy.
        newEnemy.transform.SetParent(GameObject.Find("Battle").transform);
        EnemyInBattle eib = newEnemy.GetComponent<EnemyInBattle>();

        Attributes a;
        List<Buff> enemyBuffs;
        List<Weapon> w;
        List<Utility> u;
        bool isMedbot;
        bool isMechanic;
        string animationName;
        string displayName;
        Dictionary<Item, int> itemAnimationSlots;
        // A single lookup produces all nine outputs. SetData receives everything except the buffs
        // and the two flags, which are applied after it.
        GetEnemyData(enemyName, out a, out w, out u, out enemyBuffs, out isMedbot, out isMechanic, out animationName, out displayName, out itemAnimationSlots);

        // Loads the resolved animation name. For every enemy except the tutorial snake, that is
        // the enemy name plus "Battle".
        newEnemy.GetComponent<SpriteAnimation>().Load(animationName);
        eib.SetData(position, enemyName, a, w, u, animationName, displayName, itemAnimationSlots);

        // Buffs are applied only after SetData, with one GetHitByBuff call each, in list order.
        // Goliath Core, for example, gets Burning Armor before Phasing.
        foreach (Buff tempBuff in enemyBuffs)
        {
            eib.GetHitByBuff(tempBuff);
        }

        // The flags are written last, straight to the fields. isMedbot is true only for a
        // Hard-mode Forest Medbot, and isMechanic only for a Hard-mode Swamp Herder or Guardian.
        eib._isMedbot = isMedbot;
        eib._isMechanic = isMechanic;

        return eib;
    }
}
