/*
 * Pushes the player and any MapEnemy inside this trigger along the direction of the belt's own z
 * rotation on each physics step. Trigger enter and exit add them to or remove them from the moved
 * set. When timePulsing is set, FixedUpdate alternates a still phase of timeBetweenPulse with a
 * moving phase of timePulsing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Conveyor : MonoBehaviour {
	public float timeBetweenPulse;
	public float timePulsing;
	public float speed;

	private float pulseTime;
	private bool isWaitingForNextPulse;
	private bool isPulsing;
	private Transform player;
	private bool isMovingPlayer;
	private List<Transform> enemiesToMove = new List<Transform>();

	void Start () 
	{
		// The player is looked up by name, first as Player and then as DrivingPlayer, so the belt
		// also works with the driving form.
		GameObject go = GameObject.Find("Player");
		if(go == null)
		{
			go = GameObject.Find("DrivingPlayer");
		}
		player = go.transform;

		// A timePulsing of 0.01 or less means the belt never pauses. Pulsing starts in the waiting
		// phase: with timeBetweenPulse 2 and timePulsing 0.5, it stays still for 2 s, moves for
		// 0.5 s, and repeats.
		if(timePulsing > 0.01f)
		{
			isPulsing = true;
			pulseTime = timeBetweenPulse;
			isWaitingForNextPulse = true;
		}
	}

	void FixedUpdate()
	{
		if(isPulsing)
		{
			pulseTime -= Time.fixedDeltaTime;
			if(!isWaitingForNextPulse)
			{
				MoveThings();
			}
			if(pulseTime <= 0)
			{
				if(isWaitingForNextPulse)
				{
					pulseTime = timePulsing;
				}
				else
				{
					pulseTime = timeBetweenPulse;
				}
				isWaitingForNextPulse = !isWaitingForNextPulse;
			}
		} else
		{
			MoveThings();
		}
	}

	private void MoveThings()
	{
		if(isMovingPlayer)
		{
			player.position = MovePos(player.position);
		}
		foreach(Transform t in enemiesToMove)
		{
			t.position = MovePos(t.position);
		}
	}

	private Vector3 MovePos(Vector3 pos)
	{
		// The z angle sets the direction: 0 degrees moves things along +x and 90 along +y, at
		// speed units per second.
		float angle = transform.rotation.eulerAngles.z * Mathf.Deg2Rad;
		pos.x += speed * Mathf.Cos(angle) * Time.fixedDeltaTime;
		pos.y += speed * Mathf.Sin(angle) * Time.fixedDeltaTime;

		return pos;
	}

	private void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if(otherCollider.gameObject == player.gameObject)
		{
			isMovingPlayer = true;
		}

		MapEnemy me = otherCollider.GetComponent<MapEnemy>();
		// The Contains check stops an enemy that enters twice from being moved twice in one step.
		if(me != null && !enemiesToMove.Contains(me.transform))
		{
			enemiesToMove.Add(me.transform);
		}
	}

	private void OnTriggerExit2D(Collider2D otherCollider)
	{
		if(otherCollider.gameObject == player.gameObject)
		{
			isMovingPlayer = false;
		}

		MapEnemy me = otherCollider.GetComponent<MapEnemy>();
		if(me != null && enemiesToMove.Contains(me.transform))
		{
			enemiesToMove.Remove(me.transform);
		}
	}
}
