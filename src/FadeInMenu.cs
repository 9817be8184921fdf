using UnityEngine;

/// <summary>
/// After a delay, this raises the CanvasGroup alpha from its starting value and then removes
/// itself.
/// </summary>
public class FadeInMenu : MonoBehaviour
{
	public float timeBeforeStart;
	public float timeToFadeIn = 1.0f; //this makes the screen fade in.
	
	private float currentTime;
	private CanvasGroup canvasGroup;
	private float baseAlpha;
	
	#region MonoBehaviour
	
	// Use this for initialization
	void Start ()
	{
		currentTime = 0f;
		canvasGroup = GetComponent<CanvasGroup>();
		baseAlpha = canvasGroup.alpha;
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
		canvasGroup.alpha = baseAlpha + ((currentTime/timeToFadeIn) * (1f-baseAlpha)); //alpha from 0.0 to 1.0 in timeToFade second.
		// Only this component is destroyed, so the panel stays at its final alpha.
		if(canvasGroup.alpha >= 1f)
			Destroy(this);
	}
	#endregion

}
