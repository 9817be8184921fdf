/*
 * Moves the color of the SpriteRenderer, or of the Image when there is none, back and forth
 * between color1 and color2, each leg taking timeToPulse in fixed steps. Highlight interrupts this
 * with a lerp from the current color to highlightColor, and Reset then returns to the normal
 * cycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class PulseColor : MonoBehaviour
{
	public float timeToPulse;
	public Color color1;
	public Color color2;
	private float pulseTime;
	private SpriteRenderer spriteRenderer;
	private Image image;
	private bool isIncreasing = true;

	private Color highlightStartColor;
	public Color highlightColor;
	public float timeToHighlight;
	private bool isHighlight;

	private void Start()
	{
		pulseTime = 0;
		spriteRenderer = GetComponent<SpriteRenderer>();
		if (spriteRenderer == null)
		{
			image = GetComponent<Image>();
		}
	}

	/// <summary>
	/// Sets the timer to a full leg, so the next step shows color2, flips direction and fades back
	/// toward color1.
	/// </summary>
	public void Reset()
	{
		pulseTime = timeToPulse;
		isIncreasing = true;
		isHighlight = false;
	}

	public void Highlight ()
	{
		if (spriteRenderer == null)
		{
			highlightStartColor = image.color;
		}
		else
		{
			highlightStartColor = spriteRenderer.color;
		}
		pulseTime = 0;
		isHighlight = true;
	}

	private void FixedUpdate()
	{
		Color colorToPulse = new Color ();
		
		if (isHighlight)
		{
			colorToPulse = Color.Lerp(highlightStartColor, highlightColor, pulseTime / timeToHighlight);
		}
		else
		{
			Color leftColor = new Color ();
			Color rightColor = new Color ();
			if (isIncreasing)
			{
				leftColor = color1;
				rightColor = color2;
			}
			else
			{
				leftColor = color2;
				rightColor = color1;
			}
			colorToPulse = Color.Lerp(leftColor, rightColor, pulseTime / timeToPulse);
		}

		if (spriteRenderer == null)
		{
			image.color = colorToPulse;
		}
		else
		{
			spriteRenderer.color = colorToPulse;
		}
		
		pulseTime += Time.fixedDeltaTime;
		// A highlight also ends here, after timeToPulse; Color.Lerp clamps t, so a shorter
		// timeToHighlight holds highlightColor until then.
		if (pulseTime >= timeToPulse)
		{
			isIncreasing = !isIncreasing;
			pulseTime = 0;
			
			if (isHighlight)
			{
				Reset();
			}
		}
	}
}
