/*
 * Each frame draws a two-point line from the acting player to the targeted character, colored by
 * the target's side, and hides it when there is nothing to point at.
 */
using UnityEngine;

/// <summary>
/// Draws a line between the first position and the currently hovered position
/// </summary>
public class TargetingLine : MonoBehaviour
{
    private BattleManager battleManager;
    private LineRenderer lineRenderer;

    public Color enemyColor;
    public Color allyColor;

    // Use this for initialization
    void Start()
    {
        this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();
        this.lineRenderer = this.GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Hidden when no enemies remain, no player is acting or nothing is targeted.
        if (this.battleManager.enemies.Count == 0
            || this.battleManager.playerTakingTurn == null
            || this.battleManager.characterTargeted == null)
        {
            this.lineRenderer.enabled = false;
            return;
        }

        this.lineRenderer.enabled = true;
        // Exact type checks, so a target of any other type keeps the colors set on an earlier
        // frame.
        if (this.battleManager.characterTargeted.GetType() == typeof(EnemyInBattle))
        {
            this.lineRenderer.SetColors(this.enemyColor, this.enemyColor);
        }

        if (this.battleManager.characterTargeted.GetType() == typeof(PlayerInBattle))
        {
            this.lineRenderer.SetColors(this.allyColor, this.allyColor);
        }

        // Endpoints come from each character's localPosition, not its world position.
        this.lineRenderer.SetPosition(0, this.battleManager.playerTakingTurn.transform.localPosition);
        this.lineRenderer.SetPosition(1, this.battleManager.characterTargeted.transform.localPosition);
    }
}
