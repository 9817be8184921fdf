/*
 * Component whose Start throws an exception as soon as an object carrying it starts, so its fields
 * are never used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

internal class CenterInScrollRect : MonoBehaviour {
	public GameObject scrollRect;
		

	private EventSystem eventSystem;

	private bool isCentered;

	void Start ()
	{
		throw new System.Exception ("still using CenterInScrollRect!!!!");
	}
}
