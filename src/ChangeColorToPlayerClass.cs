/*
 * Tints the Image on the same object every frame. The colour is looked up by playerClass in a
 * fixed table that Start builds once.
 */
using UnityEngine;
using System.Collections.Generic;

//used to change weapon pool entry colors
public class ChangeColorToPlayerClass : MonoBehaviour
{
	public PlayerClass playerClass;
	
	private UnityEngine.UI.Image image;
	
	/// <summary>
	/// Filled in Start with one entry per listed class. Update indexes it directly, so a
	/// playerClass value with no entry throws KeyNotFoundException.
	/// </summary>
	Dictionary<PlayerClass, Color> colorsForClass = new Dictionary<PlayerClass, Color>();
	
	// Use this for initialization
	void Start ()
	{
		image = GetComponent<UnityEngine.UI.Image> ();

		colorsForClass.Add (PlayerClass.Initial, new Color32 (255, 255, 255, 255));
		colorsForClass.Add (PlayerClass.Cyborg, new Color32 (241, 99, 101, 255));
		colorsForClass.Add (PlayerClass.Mech, new Color32 (248, 154, 89, 255));
		colorsForClass.Add (PlayerClass.Mechanic, new Color32 (157, 214, 245, 255));
		colorsForClass.Add (PlayerClass.Medbot, new Color32 (246, 185, 212, 255));
		colorsForClass.Add (PlayerClass.Ranger, new Color32 (167, 211, 123, 255));
		colorsForClass.Add (PlayerClass.Spreadbot, new Color32 (253, 219, 101, 255));
		colorsForClass.Add (PlayerClass.Technologist, new Color32 (182, 141, 192, 255));

		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Skips objects that have no Image. The colour is set again each frame, so a runtime
		// change to playerClass shows on the next frame.
		if (image != null)
		{
			image.color = colorsForClass [playerClass];
		}
	}
}
