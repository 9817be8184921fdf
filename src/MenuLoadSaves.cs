using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Click handler that fills the save list through MenuManager, which must exist in the scene.
/// </summary>
public class MenuLoadSaves : MonoBehaviour
{
	public GameObject copyObj;
	
	// Use this for initialization
	void Start ()
	{
		this.GetComponent<Button>().onClick.AddListener(() => { this.Load(); });
	}
	
	void Load ()
	{
		//Activate copy object
		copyObj.SetActive(true);
		
		MenuManager manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		
		//Get save directory
		List<string> fileNames = Directory.GetFiles("saves").ToList();
		
		//Sort by file name descending
		fileNames = fileNames.OrderByDescending(x => x).ToList();
		
		manager.ClearNavigationGeneration();
		
		//Keep track of creation.
		bool firstButtonCreated = true;
		// Starts at 1, so the first row is placed at offset 1, and after the loop count is one
		// more than the rows created.
		int count = 1;
		
		//Loop over the filenames
		foreach(string fileName in fileNames)
		{
			string saveName = string.Empty;
			
			//Read the save names
			try
			{
				using (StreamReader sr = new StreamReader(fileName))
				{
					saveName = sr.ReadLine();
				}
			} catch (System.Exception)
			{ }
			
			if(string.IsNullOrEmpty(saveName) || fileName.Contains("settings"))
			{
				continue;
			}
			
			//Duplicate the object and give it the appropriate text
			GameObject dupeGO = manager.SetupGameObject(copyObj, count);
			
			dupeGO.transform.FindChild("Name").GetComponent<Text>().text = saveName;
			dupeGO.transform.FindChild("Filename").GetComponent<Text>().text = fileName;

			//Set first button as selected
			if(firstButtonCreated)
			{
				firstButtonCreated = false;
				manager.SetObjectAsSelected(dupeGO);
			}
			
			count++;
			
			manager.SetNavigationGeneration(dupeGO);
		}
		
		//Deactivate the copy object
		copyObj.SetActive(false);
		
		// Runs after the template is hidden. It receives count, which is the number of rows plus
		// one.
		manager.SetSubmenuSize(copyObj, count);
	}
}
