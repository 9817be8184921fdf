/*
 * On start, makes this object the selected element of the EventSystem on Globals.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SetAsInitialButton : MonoBehaviour
{
	void Start ()
	{
		GameObject.Find ("Globals").GetComponent<EventSystem> ().SetSelectedGameObject (gameObject);
	}
}
