/*
 * Integer id by which cutscene parts address this object.
 */
using UnityEngine;

public class CutsceneObjectId : MonoBehaviour
{
	public int cutsceneObjectId;
}
