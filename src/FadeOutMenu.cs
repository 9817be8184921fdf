/*
 * Fades a CanvasGroup from fully opaque toward fadeToAlpha after an optional delay, then removes
 * only this component, leaving the last alpha in place.
 */
using UnityEngine;

public class FadeOutMenu : MonoBehaviour
{
	public float timeBeforeStart;
	public float timeToFadeOut = 0.5f;
	public float fadeToAlpha = 0f;
	
	private float currentTime;
	private CanvasGroup canvasGroup;
	
	#region MonoBehaviour
	
	// Use this for initialization
	void Start ()
	{
		if(fadeToAlpha != 0)
		{
			// With fadeToAlpha 0.5, a 0.5 second fade becomes 1.0, so alpha drops 0.5 per second
			// and reaches 0.5 after 0.5 seconds.
			timeToFadeOut /= fadeToAlpha;
		}

		currentTime = 0f;
		canvasGroup = GetComponent<CanvasGroup>();
		canvasGroup.alpha = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(timeBeforeStart > 0)
		{
			timeBeforeStart -= Time.deltaTime;
			return;
		}

		currentTime += Time.deltaTime;
		canvasGroup.alpha = 1-(currentTime/timeToFadeOut);
		if(canvasGroup.alpha <= fadeToAlpha)
			Destroy(this);
	}
	#endregion

}
