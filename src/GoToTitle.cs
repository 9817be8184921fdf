/*
 * Button handler that loads the scene named Title, replacing the current one.
 */
using UnityEngine;

public class GoToTitle : MonoBehaviour
{
	public void BackToTitle ()
	{
		Application.LoadLevel ("Title");
	}
}
