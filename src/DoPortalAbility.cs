/*
 * Button handler for the portal ability. It fires the ability's item at every player or every
 * enemy and puts the portal on a five-battle cooldown. It also sets the portal button back to a
 * fixed, disabled look and ends the turn.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DoPortalAbility : MonoBehaviour {
	public GameObject battleActionPrefab;
	
	private void Start ()
	{
		GetComponent<Button>().onClick.AddListener(() => {
			ActivateAbility();
		});
	}

	private void ActivateAbility()
	{
		BattleManager battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
		PlayerInBattle playerInBattle = battleManager.playerTakingTurn;

		// The ability is picked by the text of the button's Name child; an unknown name returns
		// before anything is spent or the turn ends.
		string name = this.transform.FindChild("Name").GetComponent<Text>().text;
		PortalAbility portalAbility = PortalAbilityFactory.GetAbility(name);

		if (portalAbility == null) {
			return;
		}

		Item item = portalAbility._itemsFired;
		if (portalAbility._targetAllies) {
			List<PlayerInBattle> players = battleManager.players;
			foreach (PlayerInBattle target in players) {
				GameObject battleActionObject = (GameObject)Instantiate(battleActionPrefab);
				battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);

				BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();

				// One BattleAction per target, at full strength, with no weapon modifiers and no
				// wait before firing.
				battleAction.SetData(item, target, null, playerInBattle, 1f, new DamageTypes());
				battleAction.SetPosition(new BattleFireAnimation { timeToFire = 0 }, playerInBattle);
			}
		} else {
			List<EnemyInBattle> enemies = battleManager.enemies;
			foreach (EnemyInBattle target in enemies) {
				GameObject battleActionObject = (GameObject)Instantiate(battleActionPrefab);
				battleActionObject.transform.SetParent(GameObject.Find("Battle").transform);

				BattleAction battleAction = battleActionObject.GetComponent<BattleAction>();

				battleAction.SetData(item, target, null, playerInBattle, 1f, new DamageTypes());
				battleAction.SetPosition(new BattleFireAnimation { timeToFire = 0 }, playerInBattle);
			}
		}

		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		// The cooldown counts battles; the label below shows it as "Charging - 5 battles".
		globals.battlesUntilPortalAvailable = 5;

		GameObject portalButton = GameObject.Find("Slot Select Portal");
		portalButton.GetComponent<Button>().interactable = false;
		// Stops the pulsing and sets the color to PulseColor's color1 and the scale to 1, so the
		// disabled button keeps a fixed look.
		portalButton.GetComponent<PulseColor>().enabled = false;
		portalButton.GetComponent<PulseSize>().enabled = false;
		portalButton.GetComponent<Image>().color = portalButton.GetComponent<PulseColor>().color1;
		portalButton.transform.localScale = new Vector3(1, 1, 1);
		portalButton.transform.FindChild("Text").GetComponent<Text>().text = "Charging - " + globals.battlesUntilPortalAvailable + " battles";

		battleManager.FinishTurn();
	}
}
