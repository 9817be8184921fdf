using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Click handler that lists every save file as a button row. Each helper defers to MenuManager when
/// one exists; otherwise it does the layout and navigation itself.
/// </summary>
public class MenuLoadLoads : MonoBehaviour
{
	public GameObject copyObj;
	private Button prevNavButton = null;
	private EventSystem eventSystem;
	private MenuManager menuManager;
	
	// Use this for initialization
	void Start ()
	{
		menuManager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		
		this.GetComponent<Button>().onClick.AddListener(() => { this.Load(); });
		
		eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
	}
	
	void Load ()
	{
		//Activate copy object
		copyObj.SetActive(true);
		
		//Get save directory
		List<string> fileNames = Directory.GetFiles("saves").ToList();
		
		//Sort by file name descending
		fileNames = fileNames.OrderByDescending(x => x).ToList();
		
		//Clear the navigation buttons
		ClearNavigationGeneration();
		
		//Keep track of creation.
		bool firstButtonCreated = true;
		// Starting at 0 puts the first row at the template's own position in the fallback layout.
		int count = 0;
		
		//Loop over the filenames
		foreach(string fileName in fileNames)
		{
			// Starting empty means a file that cannot be opened or read is skipped by the check
			// below.
			string saveName = string.Empty;
			
			//Read the save names
			try
			{
				using (StreamReader sr = new StreamReader(fileName))
				{
					saveName = sr.ReadLine();
				}
			}
			catch (System.Exception)
			{
			}
			
			// ReadLine gives null for an empty file. Null or empty first lines are skipped without
			// advancing count, so no gap is left in the rows.
			if(string.IsNullOrEmpty(saveName) || fileName.Contains("settings"))
			{
				continue;
			}
			
			//Duplicate the object and give it the appropriate text
			GameObject dupeGO = SetupGameObject(copyObj, count);
			
			dupeGO.transform.FindChild("Name").GetComponent<Text>().text = saveName;
			dupeGO.transform.FindChild("Filename").GetComponent<Text>().text = fileName;
			
			//Set first button as selected
			if(firstButtonCreated)
			{
				firstButtonCreated = false;
				SetObjectAsSelected(dupeGO);
			}
			
			count++;
			
			SetNavigationGeneration(dupeGO);
		}
		
		//Deactivate the copy object
		copyObj.SetActive(false);
	}
	
	GameObject SetupGameObject(GameObject obj, int offset)
	{
		if(menuManager != null)
		{
			return menuManager.SetupGameObject(obj, offset);
		}
		
		// The clone is tagged "ItemRow" so the shop list can find and destroy these rows later.
		GameObject go = (GameObject)GameObject.Instantiate(obj);
		go.tag = "ItemRow";
		go.transform.SetParent(obj.transform.parent, false);

		Vector3 newPosition = obj.transform.localPosition;
		// Rows stack 40 units apart. For example, offset 2 sits 80 below the template.
		newPosition.y -= 40 * offset;
		go.transform.localPosition = newPosition;
		
		return go;
	}
	
	void SetNavigationGeneration(GameObject go, float scrollbarPosition = 0)
	{
		if(menuManager != null)
		{
			menuManager.SetNavigationGeneration(go, scrollbarPosition);
			return;
		}
		
		//See if the new object is actually a button
		Button newObjButton = go.GetComponent<Button>();
		
		//If it is not a button, then skip
		if(newObjButton == null)
		{
			return;
		}
		
		//Set the new object's up navigation
		Navigation newNavigation = new Navigation();
		newNavigation.mode = Navigation.Mode.Explicit;
		// The first row gets a null selectOnUp, so pressing up from the top row goes nowhere.
		newNavigation.selectOnUp = prevNavButton;
		newObjButton.navigation = newNavigation;
		
		//If there was a previous, set the down navigation of that to the new object
		if(prevNavButton != null)
		{
			// Navigation is a struct, so it must be copied, changed and assigned back, or the down
			// link is lost.
			Navigation prevNavigation = prevNavButton.navigation;
			prevNavigation.selectOnDown = newObjButton;
			prevNavButton.navigation = prevNavigation;
		}
		
		//Set the current object as the previous object
		prevNavButton = newObjButton;
		
		ScrollWhenNeeded scrollWhenNeeded = go.GetComponent<ScrollWhenNeeded>();
		if(scrollWhenNeeded != null)
		{
			scrollWhenNeeded.scrollbarPosition = scrollbarPosition;
		}
	}
	
	void ClearNavigationGeneration()
	{
		if(menuManager != null)
		{
			menuManager.ClearNavigationGeneration();
			return;
		}
		
		// Without this reset, a reloaded list would link its first row to a row from the previous
		// list.
		prevNavButton = null;
	}
	
	void SetObjectAsSelected(GameObject go)
	{
		if(menuManager != null)
		{
			menuManager.SetObjectAsSelected(go);
			return;
		}
		
		eventSystem.SetSelectedGameObject(go);
	}
}
