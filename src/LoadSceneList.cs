/*
 * Fills a scrollable list with one row per played cutscene when this object's button is clicked.
 * CreateItems copies the names from Globals.cutscenesPlayed and drops entries that begin with
 * "data-". It then destroys the old ItemRow rows, sizes the parent content rect and clones the
 * template row once per name through SetupGameObject. MenuManager chains the new rows for up/down
 * navigation and selects the first one. The template is active only while cloning, so each clone
 * starts active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadSceneList : MonoBehaviour
{
	public GameObject sceneCopy;
	public GameObject emptyText;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Button>().onClick.AddListener(() => { CreateItems(); });
	}

	public void CreateItems()
	{
		sceneCopy.SetActive(true);

		// A new list is built from the Globals list, so removing the data entries leaves the
		// Globals list unchanged.
		List<string> scenes = new List<string>(GameObject.Find("Globals").GetComponent<Globals>().cutscenesPlayed);
		// Remove data entries
		scenes.RemoveAll(x => x.StartsWith("data-"));

		if(scenes.Count == 0)
		{
			emptyText.SetActive(true);
		}
		else
		{
			emptyText.SetActive(false);
		}

		// This destroys every object tagged ItemRow, including rows that another list may have
		// made with the same tag.
		GameObject[] items = GameObject.FindGameObjectsWithTag("ItemRow");
		foreach (GameObject item in items)
		{
			Destroy(item);
		}

		// Calculate size of scroll window
		RectTransform parent = ((RectTransform)sceneCopy.transform.parent);
		Vector2 v2 = parent.sizeDelta;
		// Height is 40 per row, and the anchored y is minus half of that height; for example, 5
		// scenes give a height of 200 and a y of -100.
		v2.y = 40 * scenes.Count;
		parent.sizeDelta = v2;
		v2 = parent.anchoredPosition;
		v2.y = -20 * scenes.Count;
		parent.anchoredPosition = v2;

		MenuManager mm = GameObject.Find("MenuManager").GetComponent<MenuManager>();

		// Resetting the chain means the first new row gets no up link to a row from an earlier
		// build.
		mm.ClearNavigationGeneration();

		bool firstRun = true;
		int offset = 0;
		foreach (string scene in scenes)
		{
			// offset counts the rows placed so far, so row n sits 40*n below the template.
			GameObject newItem = SetupGameObject(sceneCopy, offset);
			newItem.transform.FindChild("Name").GetComponent<Text>().text = scene;

			if(firstRun)
			{
				firstRun = false;
				GameObject.Find("MenuManager").GetComponent<MenuManager>().SetObjectAsSelected(newItem);
			}

			offset++;
			mm.SetNavigationGeneration(newItem);
		}

		sceneCopy.SetActive(false);
	}
	
	GameObject SetupGameObject(GameObject obj, int offset)
	{
		GameObject newObj = Instantiate(obj) as GameObject;
		newObj.tag = "ItemRow";
		newObj.transform.SetParent(obj.transform.parent, false);
		RectTransform rt = newObj.GetComponent<RectTransform>();
		Vector3 v3 = rt.localPosition;
		v3.x = 0;
		// Zeroes the x position and the width delta; each offset step moves the row down 40, so
		// offset 3 puts it 120 lower.
		v3.y -= 40 * offset;
		rt.localPosition = v3;
		v3 = rt.sizeDelta;
		v3.x = 0;
		rt.sizeDelta = v3;
		return newObj;
	}
}
