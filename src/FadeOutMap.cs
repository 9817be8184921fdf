/*
 * Fades the colour of a SpriteRenderer, or of a UI Image if there is no SpriteRenderer, over
 * timeToFade seconds, then stops writing it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOutMap : MonoBehaviour {

	public float timeToFade;
	public Color initialColor;
	public Color finalColor;

	private float fadeTime;
	private SpriteRenderer spriteRenderer;
	private Image image;
	private bool doneFading;

	void Start () 
	{
		fadeTime = 0;
		spriteRenderer = GetComponent<SpriteRenderer>();
		if(spriteRenderer == null)
		{
			image = GetComponent<Image>();
		}
	}

	void FixedUpdate()
	{
		if(doneFading) return;

		// The Lerp runs from finalColor to initialColor. With timeToFade 2, the colour is
		// finalColor at first and halfway to initialColor after 1 s.
		Color newColor = Color.Lerp(finalColor, initialColor, fadeTime/timeToFade);

		if(spriteRenderer == null)
		{
			image.color = newColor;
		} 
		else
		{
			spriteRenderer.color = newColor;
		}

		fadeTime += Time.fixedDeltaTime;
		if(fadeTime >= timeToFade)
		{
			doneFading = true;
		}
	}
}
