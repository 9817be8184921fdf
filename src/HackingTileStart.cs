/*
 * A path source matched to ends by id, optionally limited to a number of moves.
 */
using UnityEngine;
using System.Collections.Generic;

public class HackingTileStart : HackingTileBase
{
    public int id;
    public int numberOfMovesAllowed;
    [HideInInspector]
    public bool isFinished;
    [HideInInspector]
    public bool isDisplayActive;
    [HideInInspector]
    public bool isTimed;

    public List<int> startAfterTheseIdsFinished = new List<int>();

    /// <summary>
    /// A zero budget means untimed. Awake runs before HackingManager.Start reads isTimed.
    /// </summary>
    private void Awake()
    {
        if (numberOfMovesAllowed == 0)
            isTimed = false;
        else
            isTimed = true;
    }

    /// <summary>
    /// Example: with a budget of 3, three moves bring the count to 0, and an unconnected start then
    /// loses.
    /// </summary>
    public bool IsLost()
    {
        if (!isTimed)
            return false;
        if (!isDisplayActive)
            return false;
        if (numberOfMovesAllowed > 0)
            return false;
        if (isFinished)
            return false;
        return true;
    }
}
