using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This update expects that the image and the sprite renderer are on the same gameobject 
/// </summary>
public class SetImageToSprite : MonoBehaviour 
{
    private SpriteRenderer spriteRenderer;
    private Image image;

	// Use this for initialization
	void Start () 
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        image = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Copied every frame, so an animation driving the renderer also shows on the UI Image.
        image.sprite = spriteRenderer.sprite;
	}
}
