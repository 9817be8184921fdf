/*
 * Shows the map screenshot held by Globals on this object's Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowScreenshot : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		this.GetComponent<Image>().sprite = GameObject.Find("Globals").GetComponent<Globals>().mapScreenshot;
	}
}
