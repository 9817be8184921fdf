using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Used on the menu to switch positions with other players
/// </summary>
public class SwitchPosition : MonoBehaviour {

    public int position;
    private BattleManager battleManager;

	// Use this for initialization
	void Start () {
        this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        this.GetComponent<Button>().onClick.AddListener(() =>
        {
            SwitchPos();
        });
	}

    /// <summary>
    /// Works only in switch mode. Clicking the player's own position does nothing.
    /// </summary>
    void SwitchPos()
    {
        if (!this.battleManager.switchPositionSelected)
        {
            return;
        }
        var pit = this.battleManager.playerTakingTurn;

        //This is the person who is themself
        if (this.position == pit._position)
        {
            return;
        }

        //Going from positions to switch them
        int currentPos = pit._position;
        // players is indexed by position − 1. The swap keeps players[i]._position == i + 1.
        PlayerInBattle currPib = this.battleManager.players[this.position - 1];
        int switchPos = currPib._position;

        //Swap the players positions
        this.battleManager.players[switchPos - 1] = pit;
        this.battleManager.players[currentPos - 1] = currPib;

        pit._position = switchPos;
        currPib._position = currentPos;

        //Swap the x position
        var tempPos = pit.transform.position;
        pit.transform.position = currPib.transform.position;
        currPib.transform.position = tempPos;

        // Swapping positions uses up the player's turn.
        this.battleManager.FinishTurn();
    }
}
