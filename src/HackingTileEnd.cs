/*
 * A path target; only a start with an equal id counts as reaching it.
 */
using UnityEngine;

public class HackingTileEnd : HackingTileBase
{
    public int id;
}
