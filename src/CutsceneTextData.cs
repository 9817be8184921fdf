/*
 * Plain data for one line of cutscene dialogue and where it is shown.
 */
using UnityEngine;

public class CutsceneTextData
{
	public string text;
	public string name;
	public string portrait;
	public int attachToId;
	public Vector3 offset;
	public float angleDirection;
	public float speed;
}
