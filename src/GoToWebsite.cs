/*
 * Button handler that opens the website in the default browser.
 */
using UnityEngine;

public class GoToWebsite : MonoBehaviour
{
	public void OpenWebsite ()
	{
		Application.OpenURL("http://studio.example");
	} 
}
