/*
 * Shows this highlight image only while the player taking the turn stands at this panel's
 * position. With no such player, the image keeps its last state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class HighlightSelectedCharacterInBattle : MonoBehaviour
{
    /// <summary>
    /// Compared with the current player's _position.
    /// </summary>
    public int position;

    private BattleManager battleManager;

    void Start()
    {
        battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
    }

    void Update()
    {
        if (battleManager.playerTakingTurn == null)
        {
            return;
        }
        if (battleManager.playerTakingTurn._position == position)
        {
            GetComponent<Image>().enabled = true;
        }
        else
        {
            GetComponent<Image>().enabled = false;
        }
    }
}
