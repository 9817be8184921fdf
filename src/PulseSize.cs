/*
 * Grows the x and y scale by growthSize per second for timeToPulse, then shrinks at the same rate,
 * repeating forever and keeping z at 1. Example: timeToPulse 0.5 and growthSize 0.2 add 0.1 at the
 * peak.
 */
using UnityEngine;

public class PulseSize : MonoBehaviour
{
	public float timeToPulse;
	public float growthSize;
	private float pulseTime;
	private bool isIncreasing = true;
	
	private void Start()
	{
		pulseTime = 0;
	}
	
	private void FixedUpdate()
	{
		float growth = growthSize * Time.fixedDeltaTime;

		Vector3 scale = transform.localScale;
		if (isIncreasing)
		{
			scale.Set(scale.x + growth, scale.y + growth, 1);
		}
		else
		{
			scale.Set(scale.x - growth, scale.y - growth, 1);
		}
		transform.localScale = scale;
		
		pulseTime += Time.fixedDeltaTime;
		if (pulseTime >= timeToPulse)
		{
			isIncreasing = !isIncreasing;
			pulseTime = 0;
		}
	}
}
