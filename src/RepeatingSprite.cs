/*
 * Fills a numberOfColumns by numberOfRows grid with copies of this sprite as children, then hides
 * the original renderer.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class RepeatingSprite : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;
	public int numberOfRows;
	public int numberOfColumns;
	
	private void Awake()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		
		// Dividing the world bounds by the local scale gives the sprite's size at scale 1; for
		// example, 2 by 2 bounds at scale 2 give 1 by 1.
		Vector2 spriteSize = new Vector2(spriteRenderer.bounds.size.x / transform.localScale.x, spriteRenderer.bounds.size.y / transform.localScale.y);
		GameObject spriteObj = new GameObject ();
		SpriteRenderer renderer = spriteObj.AddComponent<SpriteRenderer>();
		spriteObj.transform.position = transform.position;
		renderer.sprite = spriteRenderer.sprite;
		renderer.sortingOrder = spriteRenderer.sortingOrder;
		for (int x = 0; x < numberOfColumns; x++)
		{
			for (int y = 0; y < numberOfRows; y++)
			{
				GameObject newObj = Instantiate(spriteObj);
				// The first copy sits at the top-left corner of the original bounds; columns step
				// right and rows step down by that unscaled size.
				newObj.transform.position = transform.position - new Vector3(spriteRenderer.bounds.size.x * 0.5f, -spriteRenderer.bounds.size.y * 0.5f, 0) - new Vector3 (0, spriteSize.y, 0) * y + new Vector3 (spriteSize.x, 0, 0) * x;
				newObj.transform.SetParent(transform);
			}
		}

		// The template only serves Instantiate and is removed once the copies exist.
		Destroy (spriteObj);
		spriteRenderer.enabled = false;
	}
}
