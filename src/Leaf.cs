/*
 * A leaf that waits, then drifts in a random direction at a random speed while cycling through
 * leafSprites, and repeats. LeafManager can take it over by setting curSpeed, curAngle and
 * timeOverriddenByManager. While that time lasts, the leaf's own schedule is paused, and its speed
 * drops to zero when the time ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class Leaf : MonoBehaviour {

	public List<Sprite> leafSprites;

	public float minTimeBetweenMove;
	public float maxTimeBetweenMove;
	public float minTimeOfMove;
	public float maxTimeOfMove;
	public float minSpeed;
	public float maxSpeed;
	public float animationSpeed;

	[HideInInspector]
	public float timeOverriddenByManager;
	[HideInInspector]
	public float curSpeed;
	[HideInInspector]
	public float curAngle;

	private float curAnimationFrame;
	private float timeBeforeNextMove;
	private float timeOfMove;
	private SpriteRenderer spriteRenderer;

	void Start () 
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	void Update () 
	{
		if(timeOverriddenByManager > 0)
		{
			timeOverriddenByManager -= Time.deltaTime;
			if(timeOverriddenByManager <= 0)
			{
				curSpeed = 0;
			}
			return;
		}

		if(timeOfMove > 0)
		{
			timeOfMove -= Time.deltaTime;
			if(timeOfMove <= 0)
			{
				curSpeed = 0;
			}
		} else
		{
			timeBeforeNextMove -= Time.deltaTime;
			if(timeBeforeNextMove <= 0)
			{
				timeBeforeNextMove = Random.Range(minTimeBetweenMove, maxTimeBetweenMove);
				timeOfMove = Random.Range(minTimeOfMove, maxTimeOfMove);
				curSpeed = Random.Range(minSpeed, maxSpeed);
				// This is the integer overload, so the angle is a whole number of degrees from 0
				// to 359.
				curAngle = Random.Range(0, 360);
			}
		}
	}

	void FixedUpdate()
	{
		// The leaf moves along its local y axis, so the rotation set below decides its direction.
		transform.Translate(0, curSpeed * Time.fixedDeltaTime, 0);
		if(curSpeed > 0)
		{
			transform.eulerAngles = new Vector3(0, 0, curAngle);
			curAnimationFrame += curSpeed * Time.deltaTime * animationSpeed;
			// The frame wraps before it reaches Count-1. With 4 sprites it runs from 0 up to 3,
			// and index 3 shows only once rounding takes values above 2.5 up to 3.
			if(curAnimationFrame >= leafSprites.Count-1)
			{
				curAnimationFrame = 0;
			}
			spriteRenderer.sprite = leafSprites[Mathf.RoundToInt(curAnimationFrame)];
		}
	}
}
