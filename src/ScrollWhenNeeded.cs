/*
 * Each frame that this object is the selected UI element, sets the scrollbar to the stored
 * position, so moving focus onto a row scrolls the list to that row's position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ScrollWhenNeeded : MonoBehaviour
{
	private EventSystem eventSystem;
	public Scrollbar scrollbar;
	[HideInInspector]
	public float scrollbarPosition;
	
	// Use this for initialization
	void Start ()
	{
		eventSystem = GameObject.Find("Globals").GetComponentInChildren<EventSystem>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(scrollbar == null)
		{
			return;
		}
		
		if(eventSystem.currentSelectedGameObject == this.gameObject)
		{
			scrollbar.value = scrollbarPosition;
		}
	}
}
