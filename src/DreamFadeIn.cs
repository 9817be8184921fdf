using UnityEngine;

/// <summary>
/// Fades the sprite in from transparent to its original alpha over fadeInTime seconds, then sets
/// the original color exactly and removes only this component. For example, fadeInTime 2 raises
/// alpha by 0.5 per second.
/// </summary>
public class DreamFadeIn : MonoBehaviour {
	public float fadeInTime;

	private float currentAlpha;
	private float colorToAdd;
	private SpriteRenderer spriteRenderer;
	private Color initialColor;

	void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
		initialColor = spriteRenderer.color;
		currentAlpha = 0.0f;
		spriteRenderer.color = new Color(initialColor.r, initialColor.g, initialColor.b, 0f);
		colorToAdd = 1f / fadeInTime;
	}

	void Update() {
		currentAlpha += Time.deltaTime * colorToAdd;
		spriteRenderer.color = new Color(initialColor.r, initialColor.g, initialColor.b, currentAlpha);

		if(currentAlpha >= initialColor.a) {
			spriteRenderer.color = initialColor;
			Destroy(this);
		}
	}
}
