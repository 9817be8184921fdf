/*
 * On button click, rebuilds the list of enemy types the player has killed, taken from Globals. Old
 * rows tagged BeastiaryRow are destroyed. The empty-text object is shown when the list is empty.
 * The template's parent is sized to 40 units per row, and one template clone is placed per name,
 * 40 units apart. The first clone becomes the selected object.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MenuLoadBeastiaryEnemies : MonoBehaviour
{
	public GameObject enemyCopy;
	public GameObject emptyText;
	
	void Start()
	{
		GetComponent<Button> ().onClick.AddListener (() => {
			Load();

		});
	}
	
	private void Load()
	{
		enemyCopy.SetActive (true);

		//delete old items
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag ("BeastiaryRow");
		foreach (GameObject o in gameObjects)
		{
			Destroy(o);
		}
		
		List<string> enemiesKilled = GameObject.Find ("Globals").GetComponent<Globals> ().enemyTypesKilled;

		if (enemiesKilled.Count == 0)
			emptyText.SetActive (true);
		else
			emptyText.SetActive (false);
		
		
		RectTransform rect = enemyCopy.transform.parent.GetComponent<RectTransform> ();

		// Example: 3 enemies give a height of 120 and an anchored y of -60, half the height.
		rect.sizeDelta = new Vector2 (rect.sizeDelta.x, 40 * enemiesKilled.Count);
		rect.anchoredPosition = new Vector2 (rect.anchoredPosition.x, -20 * enemiesKilled.Count);

		
		// Only the first row created is passed to SetObjectAsSelected.
		bool shouldSelect = true; //mod by used
		int copies = 0;
		
		foreach (string s in enemiesKilled)
		{
			GameObject g = SetupGameObject (enemyCopy, copies);
			g.transform.FindChild ("Name").GetComponent<Text> ().text = s;
			
			if (shouldSelect)
			{
				shouldSelect = false;
				GameObject.Find("MenuManager").GetComponent<MenuManager>().SetObjectAsSelected(g);
			}
			
			copies++;
		}
		
		enemyCopy.SetActive (false);
	}
	
	private GameObject SetupGameObject(GameObject obj, int offset)
	{
		GameObject g = GameObject.Instantiate (obj) as GameObject;
		// The tag lets the next Load find and destroy this row.
		g.tag = "BeastiaryRow";
		g.transform.SetParent (obj.transform.parent, false);
		Vector3 pos = obj.transform.localPosition;
		// Example: offset 2 places the clone 80 units below the template.
		pos.y = pos.y - 40 * offset;
		g.transform.localPosition = pos;
		return g;
	}
}
