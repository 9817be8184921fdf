using UnityEngine;
using UnityEngine.UI;

public class UIImageAnimation : MonoBehaviour
{
	public Sprite[] sprites;
	private int currentSpriteIndex = 0;
	public float timeToChange;
	/// <summary>
	/// Starts huge so the first animated step happens at once instead of waiting timeToChange.
	/// </summary>
	private float timeSinceLastChange = 99999;

	public float randomDelayMin;
	public float randomDelayMax;
	private float timeSinceDelayStarted;
	/// <summary>
	/// Starts at 0, so the first pause ends on the first frame.
	/// </summary>
	private float pickedDelay;
	private bool doingDelay = true;

	private void Update()
	{
		//If we're doing the delay wait time before spawning
		if(doingDelay)
		{
			timeSinceDelayStarted += Time.deltaTime;
			//There has been enough delay time do the first update, reset timer
			//and get the next delay for next time
			if(timeSinceDelayStarted > pickedDelay)
			{
				timeSinceDelayStarted = 0;
				doingDelay = false;
				pickedDelay = UnityEngine.Random.Range (randomDelayMin, randomDelayMax);
			}
		}
		//We're animating, update for new slide
		else
		{
			timeSinceLastChange += Time.deltaTime;
			if(timeSinceLastChange > timeToChange)
			{
				currentSpriteIndex += 1;

				//If we've gone past the end
				//Go back to the start, set doingDelay to true
				if(currentSpriteIndex >= sprites.Length)
				{
					// sprites[0] is shown for the whole pause. The timer reset below makes the
					// next step wait a full timeToChange after the pause.
					doingDelay = true;
					currentSpriteIndex = 0;
				}

				GetComponent<Image> ().sprite = sprites [currentSpriteIndex];
				timeSinceLastChange = 0;
			}
		}
	}
}
