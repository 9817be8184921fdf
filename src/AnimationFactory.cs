/*
 * Maps an animation name to a sprite folder inside a Resources directory and to a per-frame delay,
 * then loads the sprites in that folder and caches them. GetSpriteData removes spaces from the
 * name and uses one large switch to pick a folder path and a delay. It then checks a dictionary
 * keyed by that folder path, so each folder is read from Resources at most once per component
 * instance. A name that matches no case leaves the sprites output null and the delay at its
 * default, and logs a message. Different names that point to the same folder get the same cached
 * array, though each can get its own delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cache belongs to the instance, so two AnimationFactory components keep separate dictionaries
/// and each loads a shared folder on its own.
/// </summary>
public class AnimationFactory : MonoBehaviour
{
	/// <summary>
	/// Cache from a full folder path built in GetSpriteData, such as "graphics/player/Adara/" +
	/// "Adara Cyborg idle", to the sprites loaded from it. Entries are only ever added and never
	/// removed, so every folder loaded once stays referenced for the life of the component. Empty
	/// arrays from folders with no sprites are stored as well.
	/// </summary>
	private Dictionary<string, Sprite[]> loadedSprites = new Dictionary<string, Sprite[]> ();
	/// <summary>
	/// Every prefix below ends in a slash, so adding a folder name in the switch gives a complete
	/// path in one step. Changing a prefix moves every case that uses it.
	/// </summary>
	private readonly string playerPathAdara = "graphics/player/Adara/";
	/// <summary>
	/// Used by the Asher cases and also by the bare key "Initial", which resolves to Asher's
	/// default walking folder.
	/// </summary>
	private readonly string playerPathAsher = "graphics/player/Asher/";
	private readonly string playerPathKailyn = "graphics/player/Kailyn/";
	private readonly string playerPathZaine = "graphics/player/Zaine/";
	/// <summary>
	/// Shared by all enemy cases, including names that read another enemy's folders; for example
	/// Bandit reads the "Large Securibot" folders here.
	/// </summary>
	private readonly string enemyPath = "graphics/enemies/";
	/// <summary>
	/// Used by the scenery cases, such as splashes, the secret hatch, junked mechs, the treasure
	/// chest and the defeated Bandit Leader.
	/// </summary>
	private readonly string environmentPath = "graphics/environment/";
	private readonly string buffsPath = "graphics/buffs/";
	/// <summary>
	/// NPC folders sit one level deeper, under "merc camp/", and that part of the path is written
	/// into each NPC case rather than into this prefix.
	/// </summary>
	private readonly string npcPath = "graphics/npc/";
	/// <summary>
	/// Used only by the battle keys that have no character name, such as "CyborgBattle" and
	/// "RangerBattleSlot1".
	/// </summary>
	private readonly string genericPath = "graphics/genericPlayerGraphics/";
	private readonly string drivingPath = "graphics/driving/";
	private readonly string weaponsPath = "graphics/weapons/";
	/// <summary>
	/// Used only by the TyseTrapdoor and TyseDoor cases.
	/// </summary>
	private readonly string mission4environment = "graphics/backgrounds/mission 4/Village/animations/";

	/// <summary>
	/// Returns results only through out parameters. For a known name, sprites is the array from
	/// Resources (possibly empty) and timeBetweenFrames is the matching case's delay. For an
	/// unknown name, sprites is null and the delay stays 99999. Callers must check sprites for null
	/// and for zero length before indexing it. The array handed back is the instance held in the
	/// cache, so any change a caller makes to it is seen by every later request for the same
	/// folder.
	/// </summary>
	public void GetSpriteData(string spriteName, out Sprite[] sprites, out float timeBetweenFrames) {
		// Spaces are removed before matching, so "Adara Cyborg Idle" and "AdaraCyborgIdle" reach
		// the same case. Matching is still case-sensitive, so "adaracyborgidle" matches nothing. A
		// null spriteName throws here before any lookup.
		spriteName = spriteName.Replace(" ", string.Empty);
		// Every case below overwrites this value, so 99999 reaches the caller only together with a
		// null sprites array.
		timeBetweenFrames = 99999f;
		// Left empty only when no case matches. The check after the switch depends on this: each
		// case prepends a non-empty prefix, so no case can produce an empty path.
		string string_location = string.Empty;

		// Character keys follow the pattern name + class + state. No suffix gives the walking or
		// moving folder, Idle the idle folder, Battle the battle stance, and BattleSlot1 to 3 the
		// three attack slots. Several slot keys fall through to one folder, so two slots can play
		// the same frames at the same delay.
		switch (spriteName) {
		// Adara cases. A delay of 0.125 gives 1 / 0.125 = 8 frames per unit of time, and the 0.095
		// battle stance gives about 10.5.
		case "AdaraCyborg":
			string_location = playerPathAdara + "Adara Cyborg walking";
			timeBetweenFrames = 0.125f;
			break;
		case "AdaraCyborgIdle":
			string_location = playerPathAdara + "Adara Cyborg idle";
			timeBetweenFrames = 0.125f;
			break;
		// The Cyborg stance and all its attack slots share the 0.095 delay, faster than the 0.125
		// walking and idle loops.
		case "AdaraCyborgBattle":
			string_location = playerPathAdara + "Adara Cyborg battlestance";
			timeBetweenFrames = 0.095f;
			break;
		case "AdaraCyborgBattleSlot1":
			string_location = playerPathAdara + "Adara Cyborg heavy attack";
			timeBetweenFrames = 0.095f;
			break;
		// Slots 2 and 3 both play the throw folder, while Slot1 plays the heavy attack.
		case "AdaraCyborgBattleSlot2":
		case "AdaraCyborgBattleSlot3":
			string_location = playerPathAdara + "Adara Cyborg throw";
			timeBetweenFrames = 0.095f;
			break;
		// Mech uses a slower 0.185 delay for moving, idle and stance. Each of its three slots has
		// its own attack folder, all at 0.11.
		case "AdaraMech":
			string_location = playerPathAdara + "Adara Mech walking animation";
			timeBetweenFrames = 0.185f;
			break;
		case "AdaraMechIdle":
			string_location = playerPathAdara + "Adara Mech idle animation";
			timeBetweenFrames = 0.185f;
			break;
		case "AdaraMechBattle":
			string_location = playerPathAdara + "Adara Mech battle stance";
			timeBetweenFrames = 0.185f;
			break;
		case "AdaraMechBattleSlot1":
			string_location = playerPathAdara + "Adara Mech attack 1";
			timeBetweenFrames = 0.11f;
			break;
		case "AdaraMechBattleSlot2":
			string_location = playerPathAdara + "Adara Mech attack 2";
			timeBetweenFrames = 0.11f;
			break;
		case "AdaraMechBattleSlot3":
			string_location = playerPathAdara + "Adara Mech attack 3";
			timeBetweenFrames = 0.11f;
			break;
		// The Mechanic battle stance runs at 0.185, slower than its 0.125 walk and idle.
		case "AdaraMechanic":
			string_location = playerPathAdara + "Adara Mechanic walking";
			timeBetweenFrames = 0.125f;
			break;
		case "AdaraMechanicIdle":
			string_location = playerPathAdara + "Adara Mechanic idle";
			timeBetweenFrames = 0.125f;
			break;
		case "AdaraMechanicBattle":
			string_location = playerPathAdara + "Adara Mechanic battle stance";
			timeBetweenFrames = 0.185f;
			break;
		// All three Mechanic slots share the throw folder and the 0.07 delay.
		case "AdaraMechanicBattleSlot1":
		case "AdaraMechanicBattleSlot2":
		case "AdaraMechanicBattleSlot3":
			string_location = playerPathAdara + "Adara Mechanic throw";
			timeBetweenFrames = 0.07f;
			break;
		// Medbot's moving folder is its "hover" animation. Slot1 has its own attack folder, and
		// Slots 2 and 3 share the throw.
		case "AdaraMedbot":
			string_location = playerPathAdara + "Adara Medbot hover animation";
			timeBetweenFrames = 0.155f;
			break;
		case "AdaraMedbotIdle":
			string_location = playerPathAdara + "Adara Medbot idle animation";
			timeBetweenFrames = 0.155f;
			break;
		case "AdaraMedbotBattle":
			string_location = playerPathAdara + "Adara Medbot battlestance";
			timeBetweenFrames = 0.14f;
			break;
		case "AdaraMedbotBattleSlot1":
			string_location = playerPathAdara + "Adara Medbot attack";
			timeBetweenFrames = 0.11f;
			break;
		case "AdaraMedbotBattleSlot2":
		case "AdaraMedbotBattleSlot3":
			string_location = playerPathAdara + "Adara Medbot throw";
			timeBetweenFrames = 0.11f;
			break;
		// Within each character, Ranger is the only class whose three slots use three different
		// delays: 0.105, 0.095 and 0.06.
		case "AdaraRanger":
			string_location = playerPathAdara + "Adara Ranger walking";
			timeBetweenFrames = 0.125f;
			break;
		case "AdaraRangerIdle":
			string_location = playerPathAdara + "Adara Ranger idle";
			timeBetweenFrames = 0.125f;
			break;
		case "AdaraRangerBattle":
			string_location = playerPathAdara + "Adara Ranger battle stance";
			timeBetweenFrames = 0.14f;
			break;
		case "AdaraRangerBattleSlot1":
			string_location = playerPathAdara + "Adara Ranger attack 1";
			timeBetweenFrames = 0.105f;
			break;
		case "AdaraRangerBattleSlot2":
			string_location = playerPathAdara + "Adara Ranger attack 2";
			timeBetweenFrames = 0.095f;
			break;
		case "AdaraRangerBattleSlot3":
			string_location = playerPathAdara + "Adara Ranger throw";
			timeBetweenFrames = 0.06f;
			break;
		// Spreadbot's loop folder is named "moving". All three of its slots share one attack
		// folder at 0.11.
		case "AdaraSpreadbot":
			string_location = playerPathAdara + "Adara Spreadbot moving animation";
			timeBetweenFrames = 0.17f;
			break;
		case "AdaraSpreadbotIdle":
			string_location = playerPathAdara + "Adara Spreadbot idle animation";
			timeBetweenFrames = 0.17f;
			break;
		case "AdaraSpreadbotBattle":
			string_location = playerPathAdara + "Adara Spreadbot battle stance animation";
			timeBetweenFrames = 0.155f;
			break;
		case "AdaraSpreadbotBattleSlot1":
		case "AdaraSpreadbotBattleSlot2":
		case "AdaraSpreadbotBattleSlot3":
			string_location = playerPathAdara + "Adara Spreadbot attack animation";
			timeBetweenFrames = 0.11f;
			break;
		// Technologist Slots 1 and 2 share the attack folder, and Slot3 has its own throw folder.
		case "AdaraTechnologist":
			string_location = playerPathAdara + "Adara Technologist walking";
			timeBetweenFrames = 0.125f;
			break;
		case "AdaraTechnologistIdle":
			string_location = playerPathAdara + "Adara Technologist idle";
			timeBetweenFrames = 0.125f;
			break;
		case "AdaraTechnologistBattle":
			string_location = playerPathAdara + "Adara Technologist battle stance";
			timeBetweenFrames = 0.17f;
			break;
		case "AdaraTechnologistBattleSlot1":
		case "AdaraTechnologistBattleSlot2":
			string_location = playerPathAdara + "Adara Technologist attack";
			timeBetweenFrames = 0.095f;
			break;
		// Adara's Technologist throw runs at 0.095, where the other three characters use 0.075 for
		// the same slot.
		case "AdaraTechnologistBattleSlot3":
			string_location = playerPathAdara + "Adara technologist throw";
			timeBetweenFrames = 0.095f;
			break;
		// "Adara" and "AdaraInitial" are aliases for one folder, so they return the same cached
		// array at the same 0.14 delay.
		case "AdaraInitial":
		case "Adara":
			string_location = playerPathAdara + "Adara Default walking animation";
			timeBetweenFrames = 0.14f;
			break;
		// "AdaraIdle" and "AdaraInitialIdle" are aliases for one folder. There is no bare
		// "AdaraBattle" or "AdaraBattleSlot1" key; the default battle states are reached only
		// through the Initial names.
		case "AdaraInitialIdle":
		case "AdaraIdle":
			string_location = playerPathAdara + "Adara Default idle";
			timeBetweenFrames = 0.14f;
			break;
		case "AdaraInitialBattle":
			string_location = playerPathAdara + "Adara Default battle stance";
			timeBetweenFrames = 0.14f;
			break;
		// Slots 1 and 2 share the default attack folder, and Slot3 plays the throw at 0.06.
		case "AdaraInitialBattleSlot1":
		case "AdaraInitialBattleSlot2":
			string_location = playerPathAdara + "Adara Default attack 1";
			timeBetweenFrames = 0.11f;
			break;
		case "AdaraInitialBattleSlot3":
			string_location = playerPathAdara + "Adara Default throw";
			timeBetweenFrames = 0.06f;
			break;
		// Asher cases use the same key set as Adara, read from the Asher prefix, and mostly use
		// the same delays.
		case "AsherCyborg":
			string_location = playerPathAsher + "Asher Cyborg walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherCyborgIdle":
			string_location = playerPathAsher + "Asher Cyborg idle animation";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherCyborgBattle":
			string_location = playerPathAsher + "Asher Cyborg battle stance";
			timeBetweenFrames = 0.095f;
			break;
		case "AsherCyborgBattleSlot1":
			string_location = playerPathAsher + "Asher Cyborg heavy attack";
			timeBetweenFrames = 0.095f;
			break;
		case "AsherCyborgBattleSlot2":
		case "AsherCyborgBattleSlot3":
			string_location = playerPathAsher + "Asher Cyborg throw";
			timeBetweenFrames = 0.095f;
			break;
		// Mech delays match Adara's Mech: 0.185 for the loops and 0.11 for each attack slot.
		case "AsherMech":
			string_location = playerPathAsher + "Asher Mech walking animation";
			timeBetweenFrames = 0.185f;
			break;
		case "AsherMechIdle":
			string_location = playerPathAsher + "Asher Mech idle animation";
			timeBetweenFrames = 0.185f;
			break;
		case "AsherMechBattle":
			string_location = playerPathAsher + "Asher Mech battle stance animation";
			timeBetweenFrames = 0.185f;
			break;
		case "AsherMechBattleSlot1":
			string_location = playerPathAsher + "Asher Mech attack 1 animation";
			timeBetweenFrames = 0.11f;
			break;
		case "AsherMechBattleSlot2":
			string_location = playerPathAsher + "Asher Mech attack 2 animation";
			timeBetweenFrames = 0.11f;
			break;
		case "AsherMechBattleSlot3":
			string_location = playerPathAsher + "Asher Mech attack 3 animation";
			timeBetweenFrames = 0.11f;
			break;
		case "AsherMechanic":
			string_location = playerPathAsher + "Asher mechanic walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherMechanicIdle":
			string_location = playerPathAsher + "Asher mechanic idle";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherMechanicBattle":
			string_location = playerPathAsher + "Asher mechanic battle stance";
			timeBetweenFrames = 0.185f;
			break;
		case "AsherMechanicBattleSlot1":
		case "AsherMechanicBattleSlot2":
		case "AsherMechanicBattleSlot3":
			string_location = playerPathAsher + "Asher Mechanic throw";
			timeBetweenFrames = 0.07f;
			break;
		case "AsherMedbot":
			string_location = playerPathAsher + "Asher Medbot hover animation";
			timeBetweenFrames = 0.155f;
			break;
		case "AsherMedbotIdle":
			string_location = playerPathAsher + "Asher Medbot idle animation";
			timeBetweenFrames = 0.155f;
			break;
		case "AsherMedbotBattle":
			string_location = playerPathAsher + "Asher Medbot battlestance";
			timeBetweenFrames = 0.14f;
			break;
		case "AsherMedbotBattleSlot1":
			string_location = playerPathAsher + "Asher Medbot attack animation";
			timeBetweenFrames = 0.11f;
			break;
		case "AsherMedbotBattleSlot2":
		case "AsherMedbotBattleSlot3":
			string_location = playerPathAsher + "Asher Medbot throw";
			timeBetweenFrames = 0.11f;
			break;
		case "AsherRanger":
			string_location = playerPathAsher + "Asher Ranger walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherRangerIdle":
			string_location = playerPathAsher + "Asher Ranger idle animation";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherRangerBattle":
			string_location = playerPathAsher + "Asher Ranger battle stance";
			timeBetweenFrames = 0.14f;
			break;
		case "AsherRangerBattleSlot1":
			string_location = playerPathAsher + "Asher Ranger attack 1";
			timeBetweenFrames = 0.105f;
			break;
		case "AsherRangerBattleSlot2":
			string_location = playerPathAsher + "Asher Ranger attack 2";
			timeBetweenFrames = 0.095f;
			break;
		case "AsherRangerBattleSlot3":
			string_location = playerPathAsher + "Asher Ranger throw";
			timeBetweenFrames = 0.06f;
			break;
		case "AsherSpreadbot":
			string_location = playerPathAsher + "Asher Spreadbot moving animation";
			timeBetweenFrames = 0.17f;
			break;
		case "AsherSpreadbotIdle":
			string_location = playerPathAsher + "Asher Spreadbot idle animation";
			timeBetweenFrames = 0.17f;
			break;
		case "AsherSpreadbotBattle":
			string_location = playerPathAsher + "Asher Spreadbot battle stance";
			timeBetweenFrames = 0.155f;
			break;
		case "AsherSpreadbotBattleSlot1":
		case "AsherSpreadbotBattleSlot2":
		case "AsherSpreadbotBattleSlot3":
			string_location = playerPathAsher + "Asher Spreadbot attack";
			timeBetweenFrames = 0.11f;
			break;
		case "AsherTechnologist":
			string_location = playerPathAsher + "Asher Technologist walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherTechnologistIdle":
			string_location = playerPathAsher + "Asher Technologist idle";
			timeBetweenFrames = 0.125f;
			break;
		case "AsherTechnologistBattle":
			string_location = playerPathAsher + "Asher Technologist battle stance";
			timeBetweenFrames = 0.17f;
			break;
		case "AsherTechnologistBattleSlot1":
		case "AsherTechnologistBattleSlot2":
			string_location = playerPathAsher + "Asher Technologist attack";
			timeBetweenFrames = 0.095f;
			break;
		// Asher's Technologist throw uses 0.075.
		case "AsherTechnologistBattleSlot3":
			string_location = playerPathAsher + "Asher Technologist throw";
			timeBetweenFrames = 0.075f;
			break;
		// "Initial" with no character name falls into Asher's default walking case. A caller
		// passing just "Initial" therefore gets Asher's frames, and that array is the same
		// instance that "Asher" and "AsherInitial" return.
		case "Initial":
		case "AsherInitial":
		case "Asher":
			string_location = playerPathAsher + "Asher Default walking animation";
			timeBetweenFrames = 0.14f;
			break;
		case "AsherInitialIdle":
		case "AsherIdle":
			string_location = playerPathAsher + "Asher Default idle animation";
			timeBetweenFrames = 0.14f;
			break;
		case "AsherInitialBattle":
			string_location = playerPathAsher + "Asher Default battle stance";
			timeBetweenFrames = 0.14f;
			break;
		// Asher's default attack delay is 0.1, compared with 0.11 for Adara and 0.105 for Kailyn.
		case "AsherInitialBattleSlot1":
		case "AsherInitialBattleSlot2":
			string_location = playerPathAsher + "Asher Default attack 1";
			timeBetweenFrames = 0.1f;
			break;
		case "AsherInitialBattleSlot3":
			string_location = playerPathAsher + "Asher Default throw";
			timeBetweenFrames = 0.06f;
			break;
		// Kailyn cases. Cyborg Slot1 plays a "light attack" folder, where Adara and Asher use
		// "heavy attack".
		case "KailynCyborg":
			string_location = playerPathKailyn + "Kailyn Cyborg walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynCyborgIdle":
			string_location = playerPathKailyn + "Kailyn Cyborg idle";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynCyborgBattle":
			string_location = playerPathKailyn + "Kailyn Cyborg battle stance";
			timeBetweenFrames = 0.095f;
			break;
		case "KailynCyborgBattleSlot1":
			string_location = playerPathKailyn + "Kailyn Cyborg light attack";
			timeBetweenFrames = 0.095f;
			break;
		case "KailynCyborgBattleSlot2":
		case "KailynCyborgBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Cyborg throw";
			timeBetweenFrames = 0.095f;
			break;
		// Kailyn's Mech keys have the same shape and delays as the other characters' Mech keys.
		case "KailynMech":
			string_location = playerPathKailyn + "Kailyn Mech walking animation";
			timeBetweenFrames = 0.185f;
			break;
		case "KailynMechIdle":
			string_location = playerPathKailyn + "Kailyn Mech idle animation";
			timeBetweenFrames = 0.185f;
			break;
		case "KailynMechBattle":
			string_location = playerPathKailyn + "Kailyn Mech battle stance";
			timeBetweenFrames = 0.185f;
			break;
		case "KailynMechBattleSlot1":
			string_location = playerPathKailyn + "Kailyn Mech attack 1";
			timeBetweenFrames = 0.11f;
			break;
		case "KailynMechBattleSlot2":
			string_location = playerPathKailyn + "Kailyn Mech attack 2";
			timeBetweenFrames = 0.11f;
			break;
		case "KailynMechBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Mech attack 3";
			timeBetweenFrames = 0.11f;
			break;
		case "KailynMechanic":
			string_location = playerPathKailyn + "Kailyn Mechanic walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynMechanicIdle":
			string_location = playerPathKailyn + "Kailyn Mechanic idle";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynMechanicBattle":
			string_location = playerPathKailyn + "Kailyn Mechanic battle stance";
			timeBetweenFrames = 0.185f;
			break;
		case "KailynMechanicBattleSlot1":
		case "KailynMechanicBattleSlot2":
		case "KailynMechanicBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Mechanic throw";
			timeBetweenFrames = 0.07f;
			break;
		case "KailynMedbot":
			string_location = playerPathKailyn + "Kailyn Medbot hover animation";
			timeBetweenFrames = 0.155f;
			break;
		case "KailynMedbotIdle":
			string_location = playerPathKailyn + "Kailyn Medbot idle animation";
			timeBetweenFrames = 0.155f;
			break;
		case "KailynMedbotBattle":
			string_location = playerPathKailyn + "Kailyn Medbot battlestance";
			timeBetweenFrames = 0.14f;
			break;
		case "KailynMedbotBattleSlot1":
			string_location = playerPathKailyn + "Kailyn Medbot attack";
			timeBetweenFrames = 0.11f;
			break;
		case "KailynMedbotBattleSlot2":
		case "KailynMedbotBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Medbot throw";
			timeBetweenFrames = 0.11f;
			break;
		case "KailynRanger":
			string_location = playerPathKailyn + "Kailyn Ranger walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynRangerIdle":
			string_location = playerPathKailyn + "Kailyn Ranger idle animation";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynRangerBattle":
			string_location = playerPathKailyn + "Kailyn Ranger battlestance";
			timeBetweenFrames = 0.14f;
			break;
		case "KailynRangerBattleSlot1":
			string_location = playerPathKailyn + "Kailyn Ranger attack 1";
			timeBetweenFrames = 0.105f;
			break;
		case "KailynRangerBattleSlot2":
			string_location = playerPathKailyn + "Kailyn Ranger attack 2";
			timeBetweenFrames = 0.095f;
			break;
		case "KailynRangerBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Ranger throw";
			timeBetweenFrames = 0.06f;
			break;
		case "KailynSpreadbot":
			string_location = playerPathKailyn + "Kailyn Spreadbot moving animation";
			timeBetweenFrames = 0.17f;
			break;
		// The idle key reads the same folder as the moving key above, so both names share one
		// cache entry and one array. Only the folder string needs changing if a separate idle
		// folder is used.
		case "KailynSpreadbotIdle":
			string_location = playerPathKailyn + "Kailyn Spreadbot moving animation";
			timeBetweenFrames = 0.17f;
			break;
		case "KailynSpreadbotBattle":
			string_location = playerPathKailyn + "Kailyn Spreadbot battlestance animation";
			timeBetweenFrames = 0.155f;
			break;
		case "KailynSpreadbotBattleSlot1":
		case "KailynSpreadbotBattleSlot2":
		case "KailynSpreadbotBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Spreadbot attack animation";
			timeBetweenFrames = 0.11f;
			break;
		case "KailynTechnologist":
			string_location = playerPathKailyn + "Kailyn Technologist walking animation";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynTechnologistIdle":
			string_location = playerPathKailyn + "Kailyn Technologist idle animation";
			timeBetweenFrames = 0.125f;
			break;
		case "KailynTechnologistBattle":
			string_location = playerPathKailyn + "Kailyn Technologist battle stance";
			timeBetweenFrames = 0.17f;
			break;
		case "KailynTechnologistBattleSlot1":
		case "KailynTechnologistBattleSlot2":
			string_location = playerPathKailyn + "Kailyn Technologist attack";
			timeBetweenFrames = 0.095f;
			break;
		case "KailynTechnologistBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Technologist throw";
			timeBetweenFrames = 0.075f;
			break;
		// "Kailyn" and "KailynInitial" are aliases for the default walking folder.
		case "KailynInitial":
		case "Kailyn":
			string_location = playerPathKailyn + "Kailyn Default walking animation";
			timeBetweenFrames = 0.14f;
			break;
		case "KailynInitialIdle":
		case "KailynIdle":
			string_location = playerPathKailyn + "Kailyn Default idle animation";
			timeBetweenFrames = 0.14f;
			break;
		case "KailynInitialBattle":
			string_location = playerPathKailyn + "Kailyn Default battle stance";
			timeBetweenFrames = 0.14f;
			break;
		case "KailynInitialBattleSlot1":
		case "KailynInitialBattleSlot2":
			string_location = playerPathKailyn + "Kailyn Default attack 1";
			timeBetweenFrames = 0.105f;
			break;
		case "KailynInitialBattleSlot3":
			string_location = playerPathKailyn + "Kailyn Default throw";
			timeBetweenFrames = 0.06f;
			break;
		// Zaine cases. Each folder string goes to Resources.LoadAll unchanged, so it must match
		// its asset folder exactly. A mismatch gives an empty array and a log line, not an
		// exception.
		case "ZaineCyborg":
			string_location = playerPathZaine + "Zaine Cyborg walking animatiom";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineCyborgIdle":
			string_location = playerPathZaine + "Zaine Cyborg idle animatiom";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineCyborgBattle":
			string_location = playerPathZaine + "Zaine Cyborg battle stance";
			timeBetweenFrames = 0.095f;
			break;
		case "ZaineCyborgBattleSlot1":
			string_location = playerPathZaine + "Zaine Cyborg light attack";
			timeBetweenFrames = 0.095f;
			break;
		case "ZaineCyborgBattleSlot2":
		case "ZaineCyborgBattleSlot3":
			string_location = playerPathZaine + "Zaine Cyborg throw";
			timeBetweenFrames = 0.095f;
			break;
		case "ZaineMech":
			string_location = playerPathZaine + "Zaine Mech walking animation";
			timeBetweenFrames = 0.185f;
			break;
		case "ZaineMechIdle":
			string_location = playerPathZaine + "Zaine Mech idle animation";
			timeBetweenFrames = 0.185f;
			break;
		case "ZaineMechBattle":
			string_location = playerPathZaine + "Zaine Mech battle stance";
			timeBetweenFrames = 0.185f;
			break;
		case "ZaineMechBattleSlot1":
			string_location = playerPathZaine + "Zaine Mech attack 1";
			timeBetweenFrames = 0.11f;
			break;
		case "ZaineMechBattleSlot2":
			string_location = playerPathZaine + "Zaine Mech attack 2";
			timeBetweenFrames = 0.11f;
			break;
		case "ZaineMechBattleSlot3":
			string_location = playerPathZaine + "Zaine Mech attack 3";
			timeBetweenFrames = 0.11f;
			break;
		case "ZaineMechanic":
			string_location = playerPathZaine + "Zaine Mechanic walking animatiom";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineMechanicIdle":
			string_location = playerPathZaine + "Zaine Mechanic idle";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineMechanicBattle":
			string_location = playerPathZaine + "Zaine Mechanic battle stance";
			timeBetweenFrames = 0.185f;
			break;
		case "ZaineMechanicBattleSlot1":
		case "ZaineMechanicBattleSlot2":
		case "ZaineMechanicBattleSlot3":
			string_location = playerPathZaine + "Zaine Mechanic throw";
			timeBetweenFrames = 0.07f;
			break;
		case "ZaineMedbot":
			string_location = playerPathZaine + "Zaine Medbot hover animation";
			timeBetweenFrames = 0.155f;
			break;
		case "ZaineMedbotIdle":
			string_location = playerPathZaine + "Zaine Medbot idle animation";
			timeBetweenFrames = 0.155f;
			break;
		case "ZaineMedbotBattle":
			string_location = playerPathZaine + "Zaine Medbot battlestance animation";
			timeBetweenFrames = 0.14f;
			break;
		case "ZaineMedbotBattleSlot1":
			string_location = playerPathZaine + "Zaine Medbot attack animation";
			timeBetweenFrames = 0.11f;
			break;
		case "ZaineMedbotBattleSlot2":
		case "ZaineMedbotBattleSlot3":
			string_location = playerPathZaine + "Zaine Medbot throw";
			timeBetweenFrames = 0.11f;
			break;
		case "ZaineRanger":
			string_location = playerPathZaine + "Zaine Ranger walking animatiom";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineRangerIdle":
			string_location = playerPathZaine + "Zaine Ranger idle animatiom";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineRangerBattle":
			string_location = playerPathZaine + "Zaine Ranger battlestance";
			timeBetweenFrames = 0.14f;
			break;
		case "ZaineRangerBattleSlot1":
			string_location = playerPathZaine + "Zaine Ranger attack 1 animatiom";
			timeBetweenFrames = 0.105f;
			break;
		case "ZaineRangerBattleSlot2":
			string_location = playerPathZaine + "Zaine Ranger attack 2 animatiom";
			timeBetweenFrames = 0.095f;
			break;
		case "ZaineRangerBattleSlot3":
			string_location = playerPathZaine + "Zaine Ranger throw";
			timeBetweenFrames = 0.06f;
			break;
		case "ZaineSpreadbot":
			string_location = playerPathZaine + "Zaine Spreadbot moving animation";
			timeBetweenFrames = 0.17f;
			break;
		case "ZaineSpreadbotIdle":
			string_location = playerPathZaine + "Zaine Spreadbot idle animation";
			timeBetweenFrames = 0.17f;
			break;
		case "ZaineSpreadbotBattle":
			string_location = playerPathZaine + "Zaine Spreadbot battle stance animation";
			timeBetweenFrames = 0.155f;
			break;
		case "ZaineSpreadbotBattleSlot1":
		case "ZaineSpreadbotBattleSlot2":
		case "ZaineSpreadbotBattleSlot3":
			string_location = playerPathZaine + "Zaine Spreadbot attack animation";
			timeBetweenFrames = 0.11f;
			break;
		case "ZaineTechnologist":
			string_location = playerPathZaine + "Zaine Technologist walking animatiom";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineTechnologistIdle":
			string_location = playerPathZaine + "Zaine Technologist idle animatiom";
			timeBetweenFrames = 0.125f;
			break;
		case "ZaineTechnologistBattle":
			string_location = playerPathZaine + "Zaine Technologist battle stance";
			timeBetweenFrames = 0.17f;
			break;
		case "ZaineTechnologistBattleSlot1":
		case "ZaineTechnologistBattleSlot2":
			string_location = playerPathZaine + "Zaine Technologist attack";
			timeBetweenFrames = 0.095f;
			break;
		case "ZaineTechnologistBattleSlot3":
			string_location = playerPathZaine + "Zaine Technologist throw";
			timeBetweenFrames = 0.075f;
			break;
		// "Zaine" and "ZaineInitial" are aliases for the default walking folder.
		case "ZaineInitial":
		case "Zaine":
			string_location = playerPathZaine + "Zaine Default walking animatiom";
			timeBetweenFrames = 0.14f;
			break;
		case "ZaineInitialIdle":
		case "ZaineIdle":
			string_location = playerPathZaine + "Zaine Default idle animatiom";
			timeBetweenFrames = 0.14f;
			break;
		case "ZaineInitialBattle":
			string_location = playerPathZaine + "Zaine Default battle stance";
			timeBetweenFrames = 0.14f;
			break;
		case "ZaineInitialBattleSlot1":
		case "ZaineInitialBattleSlot2":
			string_location = playerPathZaine + "Zaine Default attack 1";
			timeBetweenFrames = 0.1f;
			break;
		case "ZaineInitialBattleSlot3":
			string_location = playerPathZaine + "Zaine Default throw";
			timeBetweenFrames = 0.06f;
			break;
		// Battle keys with no character name read from the generic folder. They cover only Battle
		// and BattleSlot states, so "Cyborg" or "CyborgIdle" matches no case and returns null.
		case "CyborgBattle":
			string_location = genericPath + "Cyborg battle stance animation";
			timeBetweenFrames = 0.095f;
			break;
		case "CyborgBattleSlot1":
			string_location = genericPath + "Cyborg heavy attack animation";
			timeBetweenFrames = 0.095f;
			break;
		case "CyborgBattleSlot2":
		case "CyborgBattleSlot3":
			string_location = genericPath + "Cyborg throw animation";
			timeBetweenFrames = 0.095f;
			break;
		case "MechBattle":
			string_location = genericPath + "Mech battle stance animation";
			timeBetweenFrames = 0.185f;
			break;
		case "MechBattleSlot1":
			string_location = genericPath + "Mech attack 1 animation";
			timeBetweenFrames = 0.11f;
			break;
		case "MechBattleSlot2":
			string_location = genericPath + "Mech attack 2 animation";
			timeBetweenFrames = 0.11f;
			break;
		case "MechBattleSlot3":
			string_location = genericPath + "Mech attack 3 animation";
			timeBetweenFrames = 0.11f;
			break;
		case "MechanicBattle":
			string_location = genericPath + "Mechanic battle stance animation";
			timeBetweenFrames = 0.185f;
			break;
		// Generic Mechanic slots use 0.14, twice the 0.07 of the per-character Mechanic throw, and
		// read their own folder.
		case "MechanicBattleSlot1":
		case "MechanicBattleSlot2":
		case "MechanicBattleSlot3":
			string_location = genericPath + "Mechanic throw animation (improved)";
			timeBetweenFrames = 0.14f;
			break;
		// The generic Medbot keys read the "Medbot 3" folders.
		case "MedbotBattle":
			string_location = genericPath + "Medbot 3 battle stance animation";
			timeBetweenFrames = 0.14f;
			break;
		case "MedbotBattleSlot1":
			string_location = genericPath + "Medbot 3 attack animation";
			timeBetweenFrames = 0.11f;
			break;
		case "MedbotBattleSlot2":
		case "MedbotBattleSlot3":
			string_location = genericPath + "Medbot 3 throw animation";
			timeBetweenFrames = 0.11f;
			break;
		case "RangerBattle":
			string_location = genericPath + "Ranger battle stance animation";
			timeBetweenFrames = 0.14f;
			break;
		case "RangerBattleSlot1":
			string_location = genericPath + "Ranger attack 1 animation";
			timeBetweenFrames = 0.105f;
			break;
		case "RangerBattleSlot2":
			string_location = genericPath + "Ranger attack 2 animation";
			timeBetweenFrames = 0.095f;
			break;
		case "RangerBattleSlot3":
			string_location = genericPath + "Ranger throw animation";
			timeBetweenFrames = 0.06f;
			break;
		case "SpreadbotBattle":
			string_location = genericPath + "Spreadbot battle stance animation";
			timeBetweenFrames = 0.155f;
			break;
		case "SpreadbotBattleSlot1":
		case "SpreadbotBattleSlot2":
		case "SpreadbotBattleSlot3":
			string_location = genericPath + "Spreadbot attack animation";
			timeBetweenFrames = 0.11f;
			break;
		case "TechnologistBattle":
			string_location = genericPath + "Technologist battle stance animation";
			timeBetweenFrames = 0.17f;
			break;
		case "TechnologistBattleSlot1":
		case "TechnologistBattleSlot2":
			string_location = genericPath + "Technologist attack animation";
			timeBetweenFrames = 0.095f;
			break;
		case "TechnologistBattleSlot3":
			string_location = genericPath + "Technologist throw animation";
			timeBetweenFrames = 0.075f;
			break;
		// Enemy attack keys end in "BattleUseWeapon". For the Bandit Leader, the bare name and the
		// Battle key share one folder and the 0.16 delay.
		case "BanditLeader":
		case "BanditLeaderBattle":
			string_location = enemyPath + "Bandit Leader";
			timeBetweenFrames = 0.16f;
			break;
		case "BanditLeaderBattleUseWeapon":
			string_location = enemyPath + "Bandit Leader attack laser";
			timeBetweenFrames = 0.11f;
			break;
		// The key ending in 2 selects the gun folder, and the plain one selects the laser folder.
		case "BanditLeaderBattleUseWeapon2":
			string_location = enemyPath + "Bandit Leader attack gun";
			timeBetweenFrames = 0.11f;
			break;
		// Bandit keys read the Large Securibot folders. Its attack at 0.07 is twice as fast as its
		// 0.14 loop.
		case "Bandit":
		case "BanditBattle":
			string_location = enemyPath + "Large Securibot moving animation";
			timeBetweenFrames = 0.14f;
			break;
		case "BanditBattleUseWeapon":
			string_location = enemyPath + "Large Securibot attack";
			timeBetweenFrames = 0.07f;
			break;
		case "Securibot":
		case "SecuribotBattle":
			string_location = enemyPath + "Securibot moving animation";
			timeBetweenFrames = 0.165f;
			break;
		case "SecuribotBattleUseWeapon":
			string_location = enemyPath + "Securibot attack animation";
			timeBetweenFrames = 0.095f;
			break;
		// KentonMerc reads the "Follower of the Way" folders: a separate walk, stance and attack.
		case "KentonMerc":
			string_location = enemyPath + "Follower of the Way Enemy Encounter walking animation";
			timeBetweenFrames = 0.11f;
			break;
		case "KentonMercBattle":
			string_location = enemyPath + "Follower of the Way Enemy Encounter battle stance animation";
			timeBetweenFrames = 0.14f;
			break;
		case "KentonMercBattleUseWeapon":
			string_location = enemyPath + "Follower of the Way Enemy Encounter attack animation";
			timeBetweenFrames = 0.095f;
			break;
		case "OutlawAmbusher":
			string_location = enemyPath + "outlaw ambusher 2 walking animation";
			timeBetweenFrames = 0.17f;
			break;
		case "OutlawAmbusherBattle":
			string_location = enemyPath + "outlaw ambusher 2 battle stance animation";
			timeBetweenFrames = 0.14f;
			break;
		case "OutlawAmbusherBattleUseWeapon":
			string_location = enemyPath + "outlaw ambusher 2 attack animation";
			timeBetweenFrames = 0.125f;
			break;
		// OutlawMech's three folders are also used by SwampBoss and BattleCampBoss below, with the
		// same delays, so all three names share these cache entries.
		case "OutlawMech":
			string_location = enemyPath + "outlaw mech walking animation";
			timeBetweenFrames = 0.18f;
			break;
		case "OutlawMechBattle":
			string_location = enemyPath + "outlaw mech battle stance animation";
			timeBetweenFrames = 0.18f;
			break;
		case "OutlawMechBattleUseWeapon":
			string_location = enemyPath + "outlaw mech attack animation";
			timeBetweenFrames = 0.125f;
			break;
		// The snake attack runs at 0.08, almost twice as fast as its 0.155 moving loop.
		case "Snake":
			string_location = enemyPath + "Oversized Snake moving animation";
			timeBetweenFrames = 0.155f;
			break;
		case "SnakeBattle":
			string_location = enemyPath + "Oversized Snake battle stance animation";
			timeBetweenFrames = 0.14f;
			break;
		case "SnakeBattleUseWeapon":
			string_location = enemyPath + "Oversized Snake attack animation";
			timeBetweenFrames = 0.08f;
			break;
		// Sacho uses the same path as YoungAsher below, so whichever is requested first loads the
		// folder and the other gets the cached array. Its delay of 999 is over 5000 times the
		// largest looping delay in this switch (0.185).
		case "Sacho":
			string_location = npcPath + "merc camp/Young Asher (flashback scenes)";
			timeBetweenFrames = 999f;
			break;
		// From here, many enemies use one folder for walking, battle and attack. Each key returns
		// the same array, and only the delay differs; for Corrupted Snake it is 0.11, 0.14 and
		// 0.095.
		case "CorruptedSnake":
			string_location = enemyPath + "Corrupted Snake";
			timeBetweenFrames = 0.11f;
			break;
		case "CorruptedSnakeBattle":
			string_location = enemyPath + "Corrupted Snake";
			timeBetweenFrames = 0.14f;
			break;
		case "CorruptedSnakeBattleUseWeapon":
			string_location = enemyPath + "Corrupted Snake";
			timeBetweenFrames = 0.095f;
			break;
		case "Corruptor":
			string_location = enemyPath + "Corruptor";
			timeBetweenFrames = 0.17f;
			break;
		case "CorruptorBattle":
			string_location = enemyPath + "Corruptor";
			timeBetweenFrames = 0.14f;
			break;
		// These keys leave out "Battle" before "UseWeapon", unlike the Corrupted Snake, Army and
		// armor keys. Callers must pass exactly "CorruptorUseWeapon"; "CorruptorBattleUseWeapon"
		// matches no case. SwampImp, SwampHerder and Lamp follow the same form.
		case "CorruptorUseWeapon":
			string_location = enemyPath + "Corruptor";
			timeBetweenFrames = 0.125f;
			break;
		case "SwampImp":
			string_location = enemyPath + "Swamp Imp";
			timeBetweenFrames = 0.18f;
			break;
		case "SwampImpBattle":
			string_location = enemyPath + "Swamp Imp";
			timeBetweenFrames = 0.18f;
			break;
		case "SwampImpUseWeapon":
			string_location = enemyPath + "Swamp Imp";
			timeBetweenFrames = 0.125f;
			break;
		// All three SwampHerder keys read one folder at one delay, so they return the same array
		// with identical timing.
		case "SwampHerder":
			string_location = enemyPath + "Swamp Herder";
			timeBetweenFrames = 0.18f;
			break;
		case "SwampHerderBattle":
			string_location = enemyPath + "Swamp Herder";
			timeBetweenFrames = 0.18f;
			break;
		case "SwampHerderUseWeapon":
			string_location = enemyPath + "Swamp Herder";
			timeBetweenFrames = 0.18f;
			break;
		case "Lamp":
			string_location = enemyPath + "Lamp";
			timeBetweenFrames = 0.18f;
			break;
		case "LampBattle":
			string_location = enemyPath + "Lamp";
			timeBetweenFrames = 0.18f;
			break;
		case "LampUseWeapon":
			string_location = enemyPath + "Lamp";
			timeBetweenFrames = 0.18f;
			break;
		// SwampBoss reuses the outlaw mech folders at OutlawMech's delays, so it shares cache
		// entries with OutlawMech.
		case "SwampBoss":
			string_location = enemyPath + "outlaw mech walking animation";
			timeBetweenFrames = 0.18f;
			break;
		case "SwampBossBattle":
			string_location = enemyPath + "outlaw mech battle stance animation";
			timeBetweenFrames = 0.18f;
			break;
		case "SwampBossBattleUseWeapon":
			string_location = enemyPath + "outlaw mech attack animation";
			timeBetweenFrames = 0.125f;
			break;
		// The Army Merc, Army Tank and Army Commando keys each read one folder for all three
		// states, with the full "BattleUseWeapon" suffix.
		case "ArmyMerc":
			string_location = enemyPath + "Army Merc";
			timeBetweenFrames = 0.11f;
			break;
		case "ArmyMercBattle":
			string_location = enemyPath + "Army Merc";
			timeBetweenFrames = 0.14f;
			break;
		case "ArmyMercBattleUseWeapon":
			string_location = enemyPath + "Army Merc";
			timeBetweenFrames = 0.095f;
			break;
		case "ArmyTank":
			string_location = enemyPath + "Army Tank";
			timeBetweenFrames = 0.17f;
			break;
		case "ArmyTankBattle":
			string_location = enemyPath + "Army Tank";
			timeBetweenFrames = 0.14f;
			break;
		case "ArmyTankBattleUseWeapon":
			string_location = enemyPath + "Army Tank";
			timeBetweenFrames = 0.125f;
			break;
		case "ArmyCommando":
			string_location = enemyPath + "Army Commando";
			timeBetweenFrames = 0.18f;
			break;
		case "ArmyCommandoBattle":
			string_location = enemyPath + "Army Commando";
			timeBetweenFrames = 0.18f;
			break;
		case "ArmyCommandoBattleUseWeapon":
			string_location = enemyPath + "Army Commando";
			timeBetweenFrames = 0.125f;
			break;
		// BattleCampBoss is a third set of names on the outlaw mech folders.
		case "BattleCampBoss":
			string_location = enemyPath + "outlaw mech walking animation";
			timeBetweenFrames = 0.18f;
			break;
		case "BattleCampBossBattle":
			string_location = enemyPath + "outlaw mech battle stance animation";
			timeBetweenFrames = 0.18f;
			break;
		case "BattleCampBossBattleUseWeapon":
			string_location = enemyPath + "outlaw mech attack animation";
			timeBetweenFrames = 0.125f;
			break;
		// FlameArmor reads three separate folders. DarkFlameArmor below reads a single folder for
		// all three states at 0.17.
		case "FlameArmor":
			string_location = enemyPath + "FireMech_Walking";
			timeBetweenFrames = 0.17f;
			break;
		case "FlameArmorBattle":
			string_location = enemyPath + "FireMech_Battle_Stance";
			timeBetweenFrames = 0.17f;
			break;
		case "FlameArmorBattleUseWeapon":
			string_location = enemyPath + "FireMech_Attack";
			timeBetweenFrames = 0.08f;
			break;
		case "DarkFlameArmor":
			string_location = enemyPath + "Dark Flame Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "DarkFlameArmorBattle":
			string_location = enemyPath + "Dark Flame Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "DarkFlameArmorBattleUseWeapon":
			string_location = enemyPath + "Dark Flame Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "PhaseArmor":
			string_location = enemyPath + "Phase Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "PhaseArmorBattle":
			string_location = enemyPath + "Phase Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "PhaseArmorBattleUseWeapon":
			string_location = enemyPath + "Phase Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "DarkPhaseArmor":
			string_location = enemyPath + "Dark Phase Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "DarkPhaseArmorBattle":
			string_location = enemyPath + "Dark Phase Armor";
			timeBetweenFrames = 0.17f;
			break;
		case "DarkPhaseArmorBattleUseWeapon":
			string_location = enemyPath + "Dark Phase Armor";
			timeBetweenFrames = 0.17f;
			break;
		// The key "GoliathCoreboss" ends in a lowercase b, and matching is case-sensitive, so
		// "GoliathCoreBoss" matches nothing. All four Goliath keys share one folder and the 0.17
		// delay.
		case "GoliathCore":
			string_location = enemyPath + "goliath core";
			timeBetweenFrames = 0.17f;
			break;
		case "GoliathCoreboss":
			string_location = enemyPath + "goliath core";
			timeBetweenFrames = 0.17f;
			break;
		case "GoliathCoreBattle":
			string_location = enemyPath + "goliath core";
			timeBetweenFrames = 0.17f;
			break;
		case "GoliathCoreBattleUseWeapon":
			string_location = enemyPath + "goliath core";
			timeBetweenFrames = 0.17f;
			break;
		// The two village door animations, read from the mission 4 prefix at 0.15 and 0.12.
		case "TyseTrapdoor":
			string_location = mission4environment + "4-tyse-trapdoor";
			timeBetweenFrames = 0.15f;
			break;
		case "TyseDoor":
			string_location = mission4environment + "4-tyse-door";
			timeBetweenFrames = 0.12f;
			break;
		// Uses 999 as its delay, like the flashback NPC cases.
		case "BanditLeaderDestroyed":
			string_location = environmentPath + "Bandit Leader Defeated";
			timeBetweenFrames = 999f;
			break;
		// RainSplash and PuddleSplash share one folder and one cache entry. Only the delay
		// differs, 0.08 against 0.15, so RainSplash plays the same frames about 1.9 times as fast.
		case "RainSplash":
			string_location = environmentPath + "rain impact on puddles";
			timeBetweenFrames = 0.08f;
			break;
		case "PuddleSplash":
			string_location = environmentPath + "rain impact on puddles";
			timeBetweenFrames = 0.15f;
			break;
		case "SecretHatch":
			string_location = environmentPath + "secret hatch";
			timeBetweenFrames = 0.095f;
			break;
		// The three junked mechs each have their own folder and the same 0.095 delay.
		case "JunkedMech1":
			string_location = environmentPath + "junked mech 1";
			timeBetweenFrames = 0.095f;
			break;
		case "JunkedMech2":
			string_location = environmentPath + "junked mech 2";
			timeBetweenFrames = 0.095f;
			break;
		case "JunkedMech3":
			string_location = environmentPath + "junked mech 3";
			timeBetweenFrames = 0.095f;
			break;
		case "Treasure":
			string_location = environmentPath + "treasure chest";
			timeBetweenFrames = 0.11f;
			break;
		// YoungAsher shares its path with Sacho above.
		case "YoungAsher":
			string_location = npcPath + "merc camp/Young Asher (flashback scenes)";
			timeBetweenFrames = 999f;
			break;
		case "YoungQuade":
			string_location = npcPath + "merc camp/Young Quade (flashback scenes)";
			timeBetweenFrames = 999f;
			break;
		// Buff keys start in lowercase, match their folder names exactly, and all use a delay of
		// 0.1.
		case "allWeaponBuff":
			string_location = buffsPath + "allWeaponBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "allWeaponDebuff":
			string_location = buffsPath + "allWeaponDebuff";
			timeBetweenFrames = 0.1f;
			break;
		case "ballisticArmorBuff":
			string_location = buffsPath + "ballisticArmorBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "ballisticArmorDebuff":
			string_location = buffsPath + "ballisticArmorDebuff";
			timeBetweenFrames = 0.1f;
			break;
		case "ballisticWeaponBuff":
			string_location = buffsPath + "ballisticWeaponBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "chemicalArmorBuff":
			string_location = buffsPath + "chemicalArmorBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "chemicalArmorDebuff":
			string_location = buffsPath + "chemicalArmorDebuff";
			timeBetweenFrames = 0.1f;
			break;
		case "chemicalWeaponBuff":
			string_location = buffsPath + "chemicalWeaponBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "multiShotBuff":
			string_location = buffsPath + "multiShotBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "nuclearWeaponBuff":
			string_location = buffsPath + "nuclearWeaponBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "thermalArmorBuff":
			string_location = buffsPath + "thermalArmorBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "thermalArmorDebuff":
			string_location = buffsPath + "thermalArmorDebuff";
			timeBetweenFrames = 0.1f;
			break;
		case "thermalWeaponBuff":
			string_location = buffsPath + "thermalWeaponBuff";
			timeBetweenFrames = 0.1f;
			break;
		case "drivingBoulder":
			string_location = drivingPath + "boulder";
			timeBetweenFrames = 0.1f;
			break;
		case "drivingTruck":
			string_location = drivingPath + "Truck moving (boulder game)";
			timeBetweenFrames = 0.07f;
			break;
		// The stopped truck's 9999 is the largest delay set by any case, ten times the 999 used
		// elsewhere.
		case "drivingTruckStopped":
			string_location = drivingPath + "Truck not moving (boulder game)";
			timeBetweenFrames = 9999f;
			break;
		// The only key that reads from the weapons prefix.
		case "explosion1":
			string_location = weaponsPath + "Explosion";
			timeBetweenFrames = 0.08f;
			break;
		case "Quade":
			string_location = npcPath + "merc camp/Quade";
			timeBetweenFrames = 999f;
			break;
		}

		// Reached only when no case matched. The log shows the name after space removal, so a
		// request for "Adara Foo" logs "AdaraFoo". The out parameter sprites must be assigned
		// before returning, and the delay keeps its 99999 default.
		if (string_location == string.Empty) {
			Debug.Log ("CANNOT FIND ANIMATION " + spriteName);
			sprites = null;
			return;
		}

		// On a cache hit, the stored array is returned as it is, including an empty array stored
		// by an earlier request, and Resources is not touched. Because the key is the path, asking
		// for "Sacho" after "YoungAsher" is a hit.
		if (loadedSprites.TryGetValue (string_location, out sprites)) {
			return;
		} else {
			// First request for this path: LoadAll returns the Sprite assets found at the path, or
			// an empty array when there are none.
			sprites = Resources.LoadAll<Sprite> (string_location);

			// An empty result is still cached below, so this message appears only on the first
			// request for the path. Later requests return the empty array without logging.
			if (sprites.Length == 0) {
				Debug.Log ("SPRITES EMPTY - " + spriteName + ", " + string_location);
			}

			// Add throws on a duplicate key. That cannot happen here because TryGetValue has just
			// reported the key absent, and nothing between the two calls adds to the dictionary.
			loadedSprites.Add (string_location, sprites);
		}
	}
}
