using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Button that fires the weapon or offensive utility in slot (1-based) of the acting player at the
/// targeted enemy.
/// </summary>
public class AttackEnemy : MonoBehaviour {
	public GameObject battleActionPrefab;
	public int slot;

	private BattleManager battleManager;
	private BattleFireAnimationFactory battleFireAnimationFactory;
	private ParticlesFactory particlesFactory;

	private void Start ()
	{
		this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();

		GetComponent<Button>().onClick.AddListener(() => {
			Attack();
		});

		this.battleFireAnimationFactory = GameObject.Find("GlobalData").GetComponent<BattleFireAnimationFactory>();
		this.particlesFactory = GameObject.Find("GlobalData").GetComponent<ParticlesFactory>();
	}

	private void Attack()
	{
		// With no target or an ally target it returns without ending the turn; BuffAlly on the same
		// button handles allies.
		if (this.battleManager.characterTargeted == null) {
			return;
		}
		if (this.battleManager.characterTargeted.GetType() == typeof(PlayerInBattle)) {
			return;
		}

		PlayerInBattle playerTakingTurn = this.battleManager.playerTakingTurn;
		// slot is 1-based and the item index is 0-based.
		Item item = this.battleManager.playerTakingTurn._playerCharacter.GetItemInIndex(this.slot - 1);
		if (item == null) {
			return;
		}

		PlayerCharacter playerCharacter = playerTakingTurn._playerCharacter;
		List<EnemyInBattle> enemies = this.battleManager.enemies;
		EnemyInBattle target = enemies.Find(x => x._position == this.battleManager.characterTargeted._position);

		// Rangers fire weapons at 1.5 times damage, Medbots apply utilities at 1.5 times strength.
		float damagePercent = 1;

		// Tries an animation keyed by class plus name first, then falls back to the class-only key.
		BattleFireAnimation battleFireAnimation = this.battleFireAnimationFactory.GetBattleFireAnimation(playerTakingTurn._playerCharacter._class.ToString() + playerTakingTurn._playerCharacter._name, this.slot.ToString());
		if (battleFireAnimation == null) {
			battleFireAnimation = this.battleFireAnimationFactory.GetBattleFireAnimation(playerTakingTurn._playerCharacter._class.ToString(), this.slot.ToString());
		}

		string particlesOnCharging = null;

		if (item.GetType() == typeof(Weapon)) {
			// As for enemies, the multiplier adds each buff's _weaponPercentModified; Cluster Shot,
			// Accelerator and Ammo Pack last for one attack and are read and removed here.
			bool cluster = false;
			bool accelerator = false;
			bool ammoPack = false;
			for (int i = 0; i < playerTakingTurn._currentBuffs.Count; i++) {
				Buff buff = playerTakingTurn._currentBuffs[i];
				damagePercent += buff._weaponPercentModified;
				cluster |= buff._name == "Cluster Shot";
				accelerator |= buff._name == "Accelerator";
				ammoPack |= buff._name == "Ammo Pack";
				if (buff._name == "Cluster Shot" || buff._name == "Accelerator" || buff._name == "Ammo Pack") {
					Destroy(buff._buffIconObject);
					playerTakingTurn._currentBuffs.RemoveAt(i);
					i--;
				}
			}

			if (playerCharacter._class == PlayerClass.Ranger) {
				damagePercent *= 1.5f;
			}
			if (accelerator) {
				damagePercent *= 3f;
			}

			Weapon weapon = (Weapon)item;

			// Cluster Shot fires at every enemy at 0.705 of the multiplier, Ammo Pack at full
			// strength; otherwise one shot at the target, and the rest of the area around it, or
			// every enemy for a Spreadbot, takes the splash.
			if (cluster || ammoPack) {
				foreach (EnemyInBattle enemy in enemies) {
					if (cluster) {
						Fire(weapon, enemy, null, damagePercent * 0.705f, battleFireAnimation);
					}
					if (ammoPack) {
						Fire(weapon, enemy, null, damagePercent, battleFireAnimation);
					}
				}
			} else {
				List<CharacterInBattle> aoeTargets;
				if (playerCharacter._class == PlayerClass.Spreadbot) {
					aoeTargets = enemies.Cast<CharacterInBattle>().ToList();
				} else {
					aoeTargets = Utils.FindTargets(enemies, target, weapon._aoeRange);
				}
				aoeTargets.Remove(target);
				Fire(weapon, target, aoeTargets, damagePercent, battleFireAnimation);
			}

			weapon._ammoRemaining--;
			// A used-up weapon is cleared from every weapon slot holding this same instance.
			if (weapon._ammoRemaining <= 0)
			{
				if (playerCharacter._weapon1 == weapon)
				{
					playerCharacter._weapon1 = null;
				}
				if (playerCharacter._weapon2 == weapon)
				{
					playerCharacter._weapon2 = null;
				}
				if (playerCharacter._weapon3 == weapon)
				{
					playerCharacter._weapon3 = null;
				}
				this.battleManager.PlayAmmoOutTutorial(playerCharacter, weapon);
			}

			// Mechs fire twice: the free move keeps the turn for one more action.
			if (playerCharacter._class == PlayerClass.Mech) {
				playerTakingTurn.AddFreeMoveOnce();
			}

			particlesOnCharging = weapon._particlesOnCharging;
		}

		if (item.GetType() == typeof(Utility)) {
			if (playerCharacter._class == PlayerClass.Medbot) {
				damagePercent *= 1.5f;
			}

			Utility utility = (Utility)item;

			// One BattleAction per enemy inside the area range around the target.
			List<CharacterInBattle> allTargets = Utils.FindTargets(enemies, target, utility._aoeRange);
			foreach (CharacterInBattle targetInGroup in allTargets) {
				Fire(utility, targetInGroup, null, damagePercent, battleFireAnimation);
			}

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

			particlesOnCharging = utility._particlesOnCharging;
		}

		// The slot animation waits for the charging particles to finish, or 0 seconds if there are
		// none.
		float timeFinishCharging = 0;
		if (!string.IsNullOrEmpty(particlesOnCharging)) {
			timeFinishCharging = this.particlesFactory.GetData(particlesOnCharging).GetComponent<ParticleSystem>().duration;
		}

		playerTakingTurn.DoSlotAnimation(this.slot, timeFinishCharging);

		this.battleManager.FinishTurn();
	}

	private void Fire(Item item, CharacterInBattle target, List<CharacterInBattle> aoeTargets, float damagePercent, BattleFireAnimation battleFireAnimation)
	{
		PlayerInBattle playerTakingTurn = this.battleManager.playerTakingTurn;
		GameObject battleActionObject = (GameObject)Instantiate(battleActionPrefab);
		battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);

		BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();

		battleAction.SetData(item, target, aoeTargets, playerTakingTurn, damagePercent, playerTakingTurn._curWeaponModifiers);
		battleAction.SetPosition(battleFireAnimation, playerTakingTurn);
	}
}
