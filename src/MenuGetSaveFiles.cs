/*
 * Builds the list of save files under saves, newest first. Each row shows the first line of its
 * file and stores the file's path in its Filename text. Load clones the inactive template copyObj
 * for each file through SetupGameObject, then sets the content height from the final offset.
 * Navigation links and selection go through MenuManager when one exists in the scene; otherwise
 * they use this class's own prevNavButton chain and the EventSystem found in Start. With
 * leaveSpotForNewSave, the first row slot is left for a New Save File button, which then takes the
 * selection.
 */
using System.Linq;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuGetSaveFiles : MonoBehaviour
{
	public GameObject copyObj;
	public bool leaveSpotForNewSave;

	private UnityEngine.EventSystems.EventSystem eventSystem;
	private MenuManager menuManager;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Button>().onClick.AddListener(() => { Load(); });
		eventSystem = GameObject.Find("Globals").GetComponent<UnityEngine.EventSystems.EventSystem>();
	}

	public void Load()
	{
		// menuManager is looked up again on every Load, so the fallback code below runs only while
		// no MenuManager object can be found.
		GameObject obj = GameObject.Find("MenuManager");
		if(obj != null)
		{
			menuManager = obj.GetComponent<MenuManager>();
		}

		copyObj.SetActive(true);

		List<string> saveFiles = new List<string>();

		if (Directory.Exists("saves"))
		{
			string[] temp = Directory.GetFiles("saves");
			if (temp != null)
			{
				saveFiles = temp.ToList();
			}
		}

		bool firstRun = true;
		int offset = 0;

		if(leaveSpotForNewSave)
		{
			// Starting at 1 puts the save rows one row height lower, below the slot kept for a new
			// save.
			offset = 1;
		}

		// A list, not a dictionary, so saves written at the same moment each keep their row.
		var saveFilesByWriteTime = new List<KeyValuePair<System.DateTime, string>>();
		foreach (string file in saveFiles)
		{
			// Any path containing "settings" is left out of the list.
			if(file.Contains("settings"))
			{
				continue;
			}
			FileInfo fi = new FileInfo(file);
			System.DateTime lastWriteTime = fi.LastWriteTime;
			saveFilesByWriteTime.Add(new KeyValuePair<System.DateTime, string>(lastWriteTime, file));
		}
		// Sorted by last write time, newest first; because LINQ orderby is a stable sort, entries
		// with equal times keep the order in which they were added.
		var sortedByKey = from item in saveFilesByWriteTime orderby item.Key descending select item;

		ClearNavigationGeneration();
		foreach (KeyValuePair<System.DateTime, string> kvp in sortedByKey)
		{
			string file = kvp.Value;
			string savefileInfo = string.Empty;
			try
			{
				using (StreamReader sr = new StreamReader(file))
				{
					// Only the first line is read, as the row label. A file that fails to open, or
					// whose first line is empty, gets no row and does not advance offset.
					savefileInfo = sr.ReadLine();
				}
			}
			catch (System.Exception)
			{

			}

			if (string.IsNullOrEmpty(savefileInfo))
				continue;

			GameObject saveFileObj = SetupGameObject(copyObj, offset);
			saveFileObj.transform.FindChild("Name").GetComponent<Text>().text = savefileInfo;
			saveFileObj.transform.FindChild("Filename").GetComponent<Text>().text = file;

			if (firstRun)
			{
				SetObjectAsSelected(saveFileObj);
				firstRun = false;
			}

			offset++;
			SetNavigationGeneration(saveFileObj);
		}

		if(leaveSpotForNewSave)
		{
			GameObject.Find("MenuManager").GetComponent<MenuManager>().SetObjectAsSelected(GameObject.Find("New Save File"));
		}

		copyObj.SetActive(false);

		// Calculate size of scroll window
		RectTransform parent = ((RectTransform)copyObj.transform.parent);
		Vector2 v2 = parent.sizeDelta;
		// The height counts the reserved slot as well. For example, 3 saves with
		// leaveSpotForNewSave give offset 4, a height of 160 and a y of -80.
		v2.y = 40 * offset;
		parent.sizeDelta = v2;
		v2 = parent.anchoredPosition;
		v2.y = -1 * parent.sizeDelta.y * 0.5f;
		parent.anchoredPosition = v2;
	}


	
	GameObject SetupGameObject(GameObject obj, int offset)
	{
		GameObject newObj = Instantiate(obj) as GameObject;
		newObj.tag = "ItemRow";
		newObj.transform.SetParent(obj.transform.parent, false);
		// Each row's position comes from the template's localPosition, not the clone's, so every
		// row is placed relative to the template; offset 2 sits 80 below it.
		Vector3 v3 = obj.transform.localPosition;
		v3.y -= 40 * offset;
		newObj.transform.localPosition = v3;
		return newObj;
	}
	

	/// <summary>
	/// Works like MenuManager.SetNavigationGeneration: each new button gets an explicit up link to
	/// the previous one, and the previous one gets a down link to it. Rows must therefore be passed
	/// in display order.
	/// </summary>
	void SetNavigationGeneration(GameObject go, float scrollbarPosition = 0)
	{
		if (menuManager != null)
		{
			menuManager.SetNavigationGeneration(go, scrollbarPosition);
			return;
		}
		
		Button buttonScript = go.GetComponent<Button> ();
		if (buttonScript == null)
			return;
		
		buttonScript.navigation = new Navigation ()
		{
			mode = Navigation.Mode.Explicit,
			selectOnUp = prevNavButton
		};
		
		Navigation prevNavigation;
		if (prevNavButton != null)
		{
			// Navigation is a struct, so the copy is edited and then assigned back for the change
			// to take effect.
			prevNavigation = prevNavButton.navigation;
			prevNavigation.selectOnDown = buttonScript;
			prevNavButton.navigation = prevNavigation;
		}
		prevNavButton = buttonScript;
		
		ScrollWhenNeeded scrollWhenNeeded = go.GetComponent<ScrollWhenNeeded>();
		if (scrollWhenNeeded != null)
		{
			scrollWhenNeeded.scrollbarPosition = scrollbarPosition;
		}
	}

	void ClearNavigationGeneration()
	{
		if (menuManager != null)
		{
			menuManager.ClearNavigationGeneration();
			return;
		}
		
		// Clearing starts a new chain, so the next row gets no up link.
		prevNavButton = null;
	}

	Button prevNavButton;

	void SetObjectAsSelected(GameObject go)
	{
		if (menuManager != null)
		{
			menuManager.SetObjectAsSelected(go);
			return;
		}

		eventSystem.SetSelectedGameObject(go);
	}
}
