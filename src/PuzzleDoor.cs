/*
 * A door opens once every switch in switchSequenceToOpen is on and they were turned on in list
 * order. If all are on but the order was wrong, Update resets them all. The open state and the
 * wrong-order flag are saved in Globals lists keyed by doorId. When an object named "Cutscene"
 * exists, the opened-state list is left untouched. Start restores both saved states, opening
 * silently.
 */
using UnityEngine;
using System.Collections.Generic;

public class PuzzleDoor:MonoBehaviour
{
	public int doorId;

	public List<PuzzleSwitch> switchSequenceToOpen;
	public AudioClip doorToggleSound;
	public Sprite doorOpen;
	public Sprite doorClosed;

	public bool isOpen;

	private Globals globals;

	[HideInInspector]
	public bool correctOrder = true;

	[HideInInspector]
	public bool isCutscene = false;

	void Start()
	{
		if (GameObject.Find("Cutscene") != null)
		{
			isCutscene = true;
		}

		gameObject.GetComponent<SpriteRenderer> ().sprite = doorClosed;
		globals = GameObject.Find ("Globals").GetComponent<Globals> ();

		// Restores a wrong order recorded before, so a partly wrong sequence survives a reload.
		correctOrder = !globals.doorIdsWrongSwitchOrder.Contains (doorId);

		if (globals.doorIdsOpened.Contains (doorId))
		{
			OpenDoor(true);
		}
	}

	public void Update()
	{
		if (isOpen)
		{
			return;
		}

		// Scans in list order. Once an off switch is seen, any later switch that is on counts as
		// out of order. Example: with [A, B, C], B on while A is off marks wrong order.
		bool allSwitchesActive = true;
		bool allSwitchesActiveInRightOrder = true;

		// An empty list leaves both flags true, so the door opens on the first Update.
		foreach (PuzzleSwitch s in switchSequenceToOpen)
		{
			if (!s.isOn)
			{
				allSwitchesActive = false;
				allSwitchesActiveInRightOrder = false;
			}
			else if (!allSwitchesActiveInRightOrder)
			{
				// Runs on every frame the wrong state holds, so doorId can be added to the list
				// many times.
				correctOrder = false;
				globals.doorIdsWrongSwitchOrder.Add (doorId);
			}

		}

		if (allSwitchesActive && correctOrder)
		{
			OpenDoor ();
		}
		else if (allSwitchesActive && !correctOrder)
		{
			foreach (PuzzleSwitch s in switchSequenceToOpen)
			{
				s.Reset (); 
			}
			correctOrder = true;

			// Loops because repeated adds can leave several copies of doorId, and each Remove
			// deletes one.
			while(globals.doorIdsWrongSwitchOrder.Contains(doorId))
			{
				globals.doorIdsWrongSwitchOrder.Remove(doorId);
			}
		}
	}

	public void OpenDoor (bool silent = false)
	{
		if (!silent && doorToggleSound != null)
			GameObject.Find ("GlobalData").GetComponent<MusicSFXManager> ().PlaySound (doorToggleSound);

		gameObject.GetComponent<SpriteRenderer> ().sprite = doorOpen;
		// Turning off the collider lets objects pass through the open door. CloseDoor turns it
		// back on.
		GetComponent<BoxCollider2D>().enabled = false;
		isOpen = true;

		// Inside a cutscene, opening is not saved, so it does not carry over into the normal game.
		if (!isCutscene && !globals.doorIdsOpened.Contains(doorId))
		{
			globals.doorIdsOpened.Add(doorId);
		}
	}

	public void Toggle(bool silent)
	{
		if (isOpen)
		{
			CloseDoor(silent);
		}
		else
		{
			OpenDoor(silent);
		}
	}

	public void CloseDoor(bool silent = false)
	{
		if (!silent && doorToggleSound != null)
			GameObject.Find ("GlobalData").GetComponent<MusicSFXManager> ().PlaySound (doorToggleSound);

		gameObject.GetComponent<SpriteRenderer> ().sprite = doorClosed;
		GetComponent<BoxCollider2D>().enabled = true;
		isOpen = false;

		if (!isCutscene && globals.doorIdsOpened.Contains(doorId))
		{
			globals.doorIdsOpened.Remove(doorId);
		}
	}
}
