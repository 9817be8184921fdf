/*
 * Sets hitWall on any DrivingSwampMonster or MapEnemy that enters this trigger. Other colliders
 * are ignored here.
 */
using UnityEngine;

public class WallOnlyPlayerPasses : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	private void OnTriggerEnter2D(Collider2D otherCollider)
	{
		DrivingSwampMonster dsm = otherCollider.gameObject.GetComponent<DrivingSwampMonster>();
		if(dsm != null)
		{
			dsm.hitWall = true;
		}

		MapEnemy me = otherCollider.gameObject.GetComponent<MapEnemy>();
		if(me != null)
		{
			me.hitWall = true;
		}
	}
}
