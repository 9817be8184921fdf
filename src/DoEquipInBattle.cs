/*
 * Button handler that equips the item referenced on this button into the slot BattleManager has
 * selected for the player taking the turn, then ends the turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoEquipInBattle : MonoBehaviour {
	private void Start ()
	{
		GetComponent<Button>().onClick.AddListener(() => {
			Equip();
		});
	}

	public void Equip()
	{
		Item item = GetComponent<ItemReference>().item;

		BattleManager bm = GameObject.Find("BattleManager").GetComponent<BattleManager>();
		PlayerCharacter playerCharacter = bm.playerTakingTurn._playerCharacter;
		int slotToEquip = bm.slotSelectedIndex;

		playerCharacter.EquipItem(item, slotToEquip);

		bm.FinishTurn();
	}
}
