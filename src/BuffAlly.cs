/*
 * Handles a slot button that uses a utility item on an ally. On a click it reads the item in this
 * slot for the player taking the turn and spawns one BattleAction per ally in the item's area
 * around the target. It then spends a charge, plays the slot animation and ends the turn through
 * BattleManager.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BuffAlly : MonoBehaviour {
	public GameObject battleActionPrefab;
	/// <summary>
	/// One-based slot number; Buff reads the item at slot - 1.
	/// </summary>
	public int slot;

	private BattleManager battleManager;
	private BattleFireAnimationFactory battleFireAnimationFactory;
	private ParticlesFactory particlesFactory;

	private void Start ()
	{
		this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();

		GetComponent<Button>().onClick.AddListener(() => {
			Buff();
		});

		this.battleFireAnimationFactory = GameObject.Find("GlobalData").GetComponent<BattleFireAnimationFactory>();
		this.particlesFactory = GameObject.Find("GlobalData").GetComponent<ParticlesFactory>();
	}

	private void Buff()
	{
		if (this.battleManager.characterTargeted == null) {
			return;
		}
		// Only allies can be buffed; with no target or an enemy target the click does nothing and
		// the turn goes on.
		if (this.battleManager.characterTargeted.GetType() == typeof(EnemyInBattle)) {
			return;
		}

		PlayerInBattle playerTakingTurn = this.battleManager.playerTakingTurn;
		Item item = this.battleManager.playerTakingTurn._playerCharacter.GetItemInIndex(this.slot - 1);
		if (item == null) {
			return;
		}

		PlayerCharacter playerCharacter = playerTakingTurn._playerCharacter;
		List<PlayerInBattle> players = this.battleManager.players;
		PlayerInBattle target = players.Find(x => x._position == this.battleManager.characterTargeted._position);

		float damagePercent = 1;

		// Items other than Utility skip this block and go straight to FinishTurn, so the turn is
		// spent with no effect.
		if (item.GetType() == typeof(Utility)) {
			if (playerCharacter._class == PlayerClass.Medbot) {
				// A Medbot's utilities act at 150%: the starting 1 becomes 1.5 for each
				// BattleAction.
				damagePercent *= 1.5f;
			}

			Utility utility = (Utility)item;

			// Looks up an animation keyed by class and name joined (class Initial with name Asher
			// gives InitialAsher), falling back to the class alone.
			BattleFireAnimation battleFireAnimation = this.battleFireAnimationFactory.GetBattleFireAnimation(playerTakingTurn._playerCharacter._class.ToString() + playerTakingTurn._playerCharacter._name, this.slot.ToString());
			if (battleFireAnimation == null) {
				battleFireAnimation = this.battleFireAnimationFactory.GetBattleFireAnimation(playerTakingTurn._playerCharacter._class.ToString(), this.slot.ToString());
			}

			List<CharacterInBattle> allTargets = Utils.FindTargets(players, target, utility._aoeRange);
			foreach (CharacterInBattle targetInGroup in allTargets) {
				GameObject battleActionObject = (GameObject)Instantiate(battleActionPrefab);
				battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);

				BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();

				battleAction.SetData(utility, targetInGroup, null, playerTakingTurn, damagePercent, playerTakingTurn._curWeaponModifiers);
				battleAction.SetPosition(battleFireAnimation, playerTakingTurn);
			}

			// One charge is spent per use, however many allies the area covers; at zero the item
			// is cleared from every utility slot holding this same object.
			utility._ammoRemaining--;
			if (utility._ammoRemaining <= 0)
			{
				if (playerCharacter._utility1 == utility) 
				{
					playerCharacter._utility1 = null;
				}
				if (playerCharacter._utility2 == utility)
				{
					playerCharacter._utility2 = null;
				}
				if (playerCharacter._utility3 == utility)
				{
					playerCharacter._utility3 = null;
				}
			}

			float timeFinishCharging = 0;
			// The charging particles' duration, or 0 when there are none, lets the slot animation
			// wait for them.
			if (!string.IsNullOrEmpty(utility._particlesOnCharging)) {
				timeFinishCharging = this.particlesFactory.GetData(utility._particlesOnCharging).GetComponent<ParticleSystem>().duration;
			}

			playerTakingTurn.DoSlotAnimation(this.slot, timeFinishCharging);
		}

		this.battleManager.FinishTurn();
	}
}
