/*
 * Remembers the sprite present at Awake so that SetToInitialSprite can put it back on the renderer
 * later.
 */
using UnityEngine;

public class StoreInitialSprite : MonoBehaviour
{
	private Sprite initialSprite;
	private SpriteRenderer spriteRenderer;
	
	void Awake ()
	{
		spriteRenderer = GetComponent<SpriteRenderer> ();
		initialSprite = spriteRenderer.sprite;
	}
	
	public void SetToInitialSprite ()
	{
		spriteRenderer.sprite = initialSprite;
	}
}
