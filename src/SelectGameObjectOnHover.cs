using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Basically just sets the selected game object in the eventsystem
/// </summary>
public class SelectGameObjectOnHover : MonoBehaviour, IPointerEnterHandler {

    private EventSystem eventSystem;

	// Use this for initialization
	void Start () {
        this.eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
	}
	
	public void OnPointerEnter(PointerEventData data)
    {
        // Hovering moves the EventSystem selection, so mouse and keyboard/gamepad focus stay on
        // the same object.
        eventSystem.SetSelectedGameObject(this.gameObject);
    }
}
