/*
 * Snaps this object to the Player object's position each frame, and stops once that transform is
 * gone.
 */
using UnityEngine;

public class MoveToPlayerPosition : MonoBehaviour {
	private Transform player;

	void Start () 
	{
		player = GameObject.Find("Player").transform;
	}
	
	void Update () 
	{
		if(player == null) return;
		transform.position = player.position;
	}
}
