/*
 * Makes the MapEnemy on this object unable to touch the player and half transparent for five
 * seconds, then restores touching and full opacity and removes only this component.
 */
using UnityEngine;

public class PlayerRanFrom : MonoBehaviour {

	float timeToLive = 5;

	// Use this for initialization
	void Awake () {
		GetComponent<MapEnemy>().canTouchPlayer = false;

		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		Color color = sr.color;
		color.a = 0.5f;
		sr.color = color;
	}
	
	// Update is called once per frame
	void Update () {
		timeToLive -= Time.deltaTime;
		if (timeToLive < 0) {
			GetComponent<MapEnemy> ().canTouchPlayer = true;

			SpriteRenderer sr = GetComponent<SpriteRenderer>();
			Color color = sr.color;
			color.a = 1f;
			sr.color = color;
			Destroy (this);
		}
	}
}
