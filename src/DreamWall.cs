using UnityEngine;

public class DreamWall : MonoBehaviour {
    Transform player;	
	bool isDestroyed;	
	SpriteRenderer spriteRenderer;	
	bool fadingOut;	
	public float fadeTime;	
	public float playerDistanceToFade;
	private float currentAlpha;
	private float alphaToModifyBy;
	
	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player").transform;		
		spriteRenderer = GetComponent<SpriteRenderer>();
		//Set our alpha to transparent
		currentAlpha = 0.0f;
		Color newColor = spriteRenderer.color;
		newColor.a = 0f;
		spriteRenderer.color = newColor;
		//Figure out how much to add or subtract from alpha
		alphaToModifyBy = 1/fadeTime;
		// Calling Update at once applies the distance rule before the first frame is drawn.
		Update();
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(transform.position, player.position) > playerDistanceToFade) {
			fadingOut = true;
		} else {
			fadingOut = false;
		}
		//If we're not fading out but our alpha isn't opaque, we're fading in
		if(!fadingOut && spriteRenderer.color.a < 1f) {
			currentAlpha = currentAlpha + Time.deltaTime * alphaToModifyBy;
			Color newColor = spriteRenderer.color;
			newColor.a = currentAlpha;
			spriteRenderer.color = newColor;
			
			if(currentAlpha >= 1f) {
				currentAlpha = 1f;
				// Snapping to white replaces any tint the sprite had.
				spriteRenderer.color = Color.white;
			}
		} else if(fadingOut && currentAlpha > 0) {
			currentAlpha = currentAlpha - Time.deltaTime * alphaToModifyBy;
			Color newColor = spriteRenderer.color;
			newColor.a = currentAlpha;
			spriteRenderer.color = newColor;
			
			//Once our alpha gets transparent, don't allow going negative, and don't bother doing anything else
			if(currentAlpha <= 0f) {
				currentAlpha = 0f;
				spriteRenderer.color = new Color(1f, 1f, 1f, 0f);
			}
		}
	}
}
