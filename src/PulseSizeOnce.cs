using UnityEngine;

/// <summary>
/// Grows once for timeToPulse and holds that size. ReturnToOriginalSize shrinks it over the same
/// time.
/// </summary>
public class PulseSizeOnce : MonoBehaviour
{
	public float timeToPulse;
	public float growthSize;
	private float pulseTime;
	private bool isIncreasing = true;
	private bool isDecreasing = false;
	private Vector3 originalScale;

	private void Start()
	{
		pulseTime = 0;
		originalScale = transform.localScale;
	}

	public void ReturnToOriginalSize()
	{
		// A pulse still growing stops and shrinks back over the time it has grown so far.
		if (isIncreasing)
		{
			isIncreasing = false;
			pulseTime = timeToPulse - pulseTime;
		}
		isDecreasing = true;
	}
	
	private void FixedUpdate()
	{
		float growth = growthSize * Time.fixedDeltaTime;
		
		Vector3 scale = transform.localScale;
		if (isIncreasing)
		{
			scale.Set(scale.x + growth, scale.y + growth, 1);
		}
		if (isDecreasing)
		{
			scale.Set(scale.x - growth, scale.y - growth, 1);
		}
		transform.localScale = scale;
		
		if (isIncreasing || isDecreasing)
		{
			pulseTime += Time.fixedDeltaTime;
		}
		if (pulseTime >= timeToPulse)
		{
			if (isDecreasing)
			{
				// This removes only this component, so the object keeps its restored scale, set
				// exactly so that rounding in the steps leaves nothing over.
				transform.localScale = originalScale;
				Destroy (this);
			}

			isIncreasing = false;
			pulseTime = 0;
		}	
	}
}
