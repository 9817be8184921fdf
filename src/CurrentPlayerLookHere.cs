/*
 * Each frame turns the player taking the turn toward the targeted character's position, with z set
 * to -10. It skips the frame when there is no turn or no target, or when BattleManager has a
 * character locked on.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentPlayerLookHere : MonoBehaviour {
	private BattleManager battleManager;

	private void Start ()
	{
		this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
	}

	private void Update () 
	{
		if (this.battleManager.playerTakingTurn == null || this.battleManager.characterTargeted == null || this.battleManager.characterLockedOn != null) {
			return;
		}

		Vector3 targetPosition = this.battleManager.characterTargeted.transform.position;
		targetPosition.z = -10;

		Utils.LookAt(this.battleManager.playerTakingTurn.transform, targetPosition);
	}
}
