/*
 * Closes the application when the Button on this same object is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitGame : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		Button btn = GetComponent<Button>();
		btn.onClick.AddListener(() => { Quit(); });
	}
	
	void Quit()
	{
        Application.Quit();
	}
}
