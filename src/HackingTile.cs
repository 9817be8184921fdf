/*
 * A pipe tile the player rotates. Each clockwise or counter-clockwise turn updates its facing,
 * reorients the transform through Rotate and passes itself to HackingManager.TileMoved, which
 * re-traces every path. The manager writes isEnemyControlled, idsFlowingThrough and
 * isAttachedToEnd during its passes, and SetColor turns them into the tile's colour.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Assertions;

/// <summary>
/// Rotatable pipe tile. The left mouse button turns it clockwise and the right button
/// counter-clockwise. The controller's Accept and Cancel do the same when the tile is selected,
/// not locked by a shield and the level is not yet won or lost.
/// </summary>
public class HackingTile : HackingTileBase
{
	private HackingManager manager;

    [HideInInspector]
    public bool isEnemyControlled;
    [HideInInspector]
    public List<int> idsFlowingThrough;
    [HideInInspector]
	public bool isAttachedToEnd;

    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Awake runs before any Start, so the list already exists when HackingManager.Start traces
    /// paths into it.
    /// </summary>
    private void Awake()
	{
        manager = GameObject.Find("HackingManager").GetComponent<HackingManager>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        idsFlowingThrough = new List<int>();
    }

    void OnMouseOver()
	{
		if (manager.IsFinished)
			return;
        if (isEnemyControlled)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            RotateRight();
        }
        if (Input.GetMouseButtonDown(1))
        {
            RotateLeft();
        }
    }

    void Update()
    {
        if (manager.tileSelected == this && !manager.isInMenu && !isEnemyControlled && !manager.IsFinished)
        {
            if (InputKeys.Accept())
            {
                RotateRight();
            }
            if (InputKeys.Cancel())
            {
                RotateLeft();
            }
        }
        if (isEnemyControlled)
            spriteRenderer.color = manager.colorForShield;
    }
	
	public void SetSelected()
	{
		spriteRenderer.color = manager.colorForSelection;
	}
	
	/// <summary>
	/// Counter-clockwise order: Up, Left, Down, Right, then back to Up.
	/// </summary>
	private void RotateLeft()
	{
        if (rotation == HackingDirection.Up)
        {
            rotation = HackingDirection.Left;
        }
        else if (rotation == HackingDirection.Right)
        {
            rotation = HackingDirection.Up;
        }
        else if (rotation == HackingDirection.Down)
        {
            rotation = HackingDirection.Right;
        }
        else if (rotation == HackingDirection.Left)
        {
            rotation = HackingDirection.Down;
        }
        Rotate();
        manager.TileMoved(this);
    }
    /// <summary>
    /// Clockwise order: Up, Right, Down, Left, then back to Up.
    /// </summary>
    private void RotateRight()
    {
        if (rotation == HackingDirection.Up)
        {
            rotation = HackingDirection.Right;
        }
        else if (rotation == HackingDirection.Right)
        {
            rotation = HackingDirection.Down;
        }
        else if (rotation == HackingDirection.Down)
        {
            rotation = HackingDirection.Left;
        }
        else if (rotation == HackingDirection.Left)
        {
            rotation = HackingDirection.Up;
        }
        Rotate();
        manager.TileMoved(this);
    }

	/// <summary>
	/// Averages the colours of every id flowing through, then darkens the result by 0.7 with full
	/// alpha. Example: ids 0 and 1 as pure red and pure blue average to (0.5, 0, 0.5), shown as
	/// (0.35, 0, 0.35). With no ids the tile is white, and a lock overrides both.
	/// </summary>
	public void SetColor()
	{
        if (isEnemyControlled)
        {
            spriteRenderer.color = manager.colorForShield;
            return;
        }

        Color customColor = new Color(0, 0, 0, 1);
        if (idsFlowingThrough.Count == 0)
        {
            customColor = Color.white;
        }
        else
        {
            foreach (int id in idsFlowingThrough)
            {
                Color temp = manager.GetCompletedColorFromId(id);
                customColor.r += temp.r / idsFlowingThrough.Count;
                customColor.g += temp.g / idsFlowingThrough.Count;
                customColor.b += temp.b / idsFlowingThrough.Count;
            }
            customColor = new Color(customColor.r*0.7f, customColor.g * 0.7f, customColor.b * 0.7f);
        }
        spriteRenderer.color = customColor;
    }

}
