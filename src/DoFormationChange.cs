/*
 * Swaps the player taking the turn with the character at this button's position, in the global
 * roster and on the battlefield, then ends the turn.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class DoFormationChange : MonoBehaviour {
	public int position;
	private BattleManager battleManager;
	private Globals globals;

	private void Start ()
	{
		GetComponent<Button>().onClick.AddListener(() => {
			Load();
		});

		this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
		this.globals = GameObject.Find("Globals").GetComponent<Globals>();
	}

	public void Load()
	{
		// Acts only after a position switch was chosen; the flag is cleared first so repeat clicks
		// do nothing.
		if (!this.battleManager.switchPositionSelected) {
			return;
		}
		this.battleManager.switchPositionSelected = false;

		// Positions are 1-based: a player at 1 moving to 3 swaps roster entries 0 and 2.
		int index = this.battleManager.playerTakingTurn._position - 1;
		PlayerCharacter tempChar = this.globals.playerCharacters[index];

		this.globals.playerCharacters[index] = this.globals.playerCharacters[this.position - 1];
		this.globals.playerCharacters[this.position - 1] = tempChar;

		PlayerInBattle player = this.battleManager.players.FirstOrDefault(x => x._position == this.position);
		// With no battler at the target position, the roster swap stays in place but the turn
		// doesn't end.
		if (player == null) {
			return;
		}

		int tempPosition = this.battleManager.playerTakingTurn._position;
		this.battleManager.playerTakingTurn._position = this.position;
		player._position = tempPosition;

		Vector3 tempPlayerPosition = player.transform.position;
		Vector3 playerTakingTurnPosition = this.battleManager.playerTakingTurn.transform.position;

		player.transform.position = playerTakingTurnPosition;
		this.battleManager.playerTakingTurn.transform.position = tempPlayerPosition;

		this.battleManager.FinishTurn();
	}
}
