/*
 * Short-lived popup on the MapGUI canvas that plays a sound and shows "You got" with an item name,
 * or a plain text, 40 pixels above a world point on screen for four seconds. The creator sets the
 * fields right after Instantiate, which runs Awake but not yet Start, so Start can read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreasureWindow : MonoBehaviour {

    public AudioClip treasureSound;
    public Item item; //what to get a name from
    public string text; //if item is null
    public Vector3 worldPosition; //in world space

    Camera mainCamera;

    float timeToLive = 4;

    void Awake() {
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        transform.SetParent(GameObject.Find("MapGUI").transform);
    }

	// Use this for initialization
	void Start () {
        GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound(treasureSound);

		Text text = transform.FindChild("Text").GetComponent<Text>();
        if (item != null) {
            text.text = "You got " + item._name;
        }
        else {
            text.text = this.text;
        }

        Vector3 screenPos = mainCamera.WorldToScreenPoint(worldPosition);
        screenPos.y += 40;
        transform.position = screenPos;
    }
	
	// Update is called once per frame
	void Update () {
        // Repositioned every frame so the popup tracks its world point as the camera moves.
        Vector3 screenPos = mainCamera.WorldToScreenPoint(worldPosition);
        screenPos.y += 40;
        transform.position = screenPos;

        timeToLive -= Time.deltaTime;

        if (timeToLive < 0) {
            Destroy(gameObject);
        }
	}
}
