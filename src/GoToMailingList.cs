/*
 * Button handler that opens the mailing-list page in the default browser.
 */
using UnityEngine;

public class GoToMailingList : MonoBehaviour
{
	public void OpenMailingList ()
	{
		Application.OpenURL ("http://studio.example/joinMailingList.html");
	}
}
