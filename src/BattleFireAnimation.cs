/*
 * Data for a firing animation: pixel offset, slot and fire delay.
 */
using UnityEngine;

public class BattleFireAnimation
{
	public string animationName;
	public int xPixelOffset;
	public int yPixelOffset;
	public string slot;
	public float timeToFire;



}
