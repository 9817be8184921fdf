/*
 * Copies the rendered screen into a texture once per getMapScreenshot request, stores it as a
 * sprite on the Globals object, then clears the flag.
 */
using UnityEngine;

public class GetScreenshot : MonoBehaviour {
	[HideInInspector]
	public bool getMapScreenshot;

	[HideInInspector]
	public Texture2D mapScreenshot;

	void OnPostRender() {
		if(getMapScreenshot) {
			// The previous capture and its sprite are released before a new one replaces them.
			if(mapScreenshot != null) {
				Destroy(GameObject.Find("Globals").GetComponent<Globals>().mapScreenshot);
				Destroy(mapScreenshot);
			}
			mapScreenshot = new Texture2D(Screen.width, Screen.height);
			// Reading in OnPostRender gets the frame this camera has just finished drawing.
			mapScreenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			mapScreenshot.Apply();
			GameObject.Find("Globals").GetComponent<Globals>().mapScreenshot = 
				Sprite.Create(mapScreenshot, 
				              new Rect(0, 0, mapScreenshot.width, mapScreenshot.height), 
				              Vector2.zero); 
			getMapScreenshot = false;
		}
	}
}
