/*
 * Integer id by which cutscene parts name this spawn point.
 */
using UnityEngine;

public class CutsceneSpawn : MonoBehaviour {

	public int spawnId;
}
