using UnityEngine;
using System.Collections.Generic;

public class ChangeMapAfterCutscene : MonoBehaviour
{
	public string cutsceneId;
	// some things should change only once, so they should map to a cutscene in which they do... also
	// this is helpful if little other changes need to be made
	
	public int runOrder;
	
	public List <GameObject> objectsToEnable;
	public List <GameObject> objectsToRemove;
	
	public List <GameObject> npcToChangeTextFor;
	public List <int> textIdForNpc;
	
	private bool isDestroyed;
	
	
	private Globals globals;
	
	
	private void Awake ()
	{
		// Needs the Globals object to be named exactly "Globals".
		globals = GameObject.Find ("Globals").GetComponent <Globals> ();
	}
	
	
	private void Start ()
	{
		// do a "pre-start" up until the current run order (i.e. only do what I need to do
		ChangeMapAfterCutscene[] changeMapCutscenes = FindObjectsOfType <ChangeMapAfterCutscene>();
		ChangeMapAfterMission[] changeMapMissions = FindObjectsOfType <ChangeMapAfterMission>();
		ChangeMapAfterNumberOfMissions[] changeMapNumberOfMissions = FindObjectsOfType <ChangeMapAfterNumberOfMissions>();
		// Only run orders 0 to 19 are applied in this pass; other values wait for Update. Every
		// instance repeats this pass, and isDestroyed keeps each change to one run.
		for (int i = 0; i < 20; i++)
		{
			foreach (ChangeMapAfterCutscene changeMapCutscene in changeMapCutscenes)
			{
				if (changeMapCutscene.runOrder == i)
				{
					changeMapCutscene.ChangeMap ();
				}
			}
			
			foreach (ChangeMapAfterMission changeMapMission in changeMapMissions)
			{
				if (changeMapMission.runOrder == i)
				{
					changeMapMission.ChangeMap ();
				}
			}
			
			foreach (ChangeMapAfterNumberOfMissions changeMapNumMission in changeMapNumberOfMissions)
			{
				if (changeMapNumMission.runOrder == i)
				{
					changeMapNumMission.ChangeMap ();
				}
			}
		}
	}
	
	private void Update ()
	{
		// Polls so the change applies as soon as the cutscene is recorded.
		ChangeMap ();
	}
	
	
	public void ChangeMap ()
	{
		if (isDestroyed)
		{
			return;
		}
		
		// if cutscene id isn't there, then don't do this
		if (!globals.cutscenesPlayed.Contains (cutsceneId))
		{
			return;
		}
		
		foreach (GameObject toRemove in objectsToRemove)
		{
			if (toRemove != null)
			{
				// Hides it now, since Destroy only happens at the end of the frame.
				toRemove.SetActive (false);
				Destroy (toRemove);
			}
		}
		
		foreach (GameObject toEnable in objectsToEnable)
		{
			if (toEnable != null)
			{
				toEnable.SetActive (true);
			}
		}
		
		// textIdForNpc needs at least as many entries as npcToChangeTextFor.
		for (int i = 0; i < npcToChangeTextFor.Count; i++)
		{
			ShowNpcText showText = npcToChangeTextFor[i].GetComponent <ShowNpcText>();
			if (showText == null)
			{
				continue;
			}
			
			showText.npcTextNumber = textIdForNpc[i];
			showText.ReloadText ();
		}
		
		
		// Destroy is deferred, so this stops a second run within the same frame.
		isDestroyed = true;
		Destroy (gameObject);
	}
}
