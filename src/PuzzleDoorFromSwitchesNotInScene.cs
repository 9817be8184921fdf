/*
 * At Start only, shows the open sprite and turns off the collider if every id in
 * switchesNeededToOpen is in Globals.switchIdsOn. Otherwise it shows the closed sprite. An empty
 * list opens the door, and the check is never repeated later.
 */
using UnityEngine;
using System.Collections.Generic;

public class PuzzleDoorFromSwitchesNotInScene : MonoBehaviour
{
	public List<int> switchesNeededToOpen;
	public Sprite doorOpen;
	public Sprite doorClosed;

	void Start()
	{
		Globals globals = GameObject.Find ("Globals").GetComponent<Globals> ();

		bool openDoor = true;
		foreach (int id in switchesNeededToOpen)
		{
			if (!globals.switchIdsOn.Contains(id))
			{
				openDoor = false;
			}
		}

		if (openDoor)
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = doorOpen;
			GetComponent<BoxCollider2D>().enabled = false;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = doorClosed;
		}
	}
}
