/*
 * On button click, rebuilds the bounty list from the shared player info in Globals. It destroys
 * every object tagged ItemRow and toggles the empty text. It then clones the template once per
 * bounty through MenuManager, filling in progress, reward and enemy name. It selects the first
 * row, registers each row with SetNavigationGeneration and sizes the submenu.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MenuLoadBounties : MonoBehaviour
{
	public GameObject bountyCopy;
	public GameObject emptyText;

	void Start()
	{
		GetComponent<Button> ().onClick.AddListener (() => {
			Load();
		});

	}

	private void Load()
	{
		bountyCopy.SetActive (true);
		
		//delete old items
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag ("ItemRow");
		foreach (GameObject o in gameObjects)
		{
			Destroy(o);
		}

		List<Bounty> bounties = GameObject.Find ("Globals").GetComponent<Globals> ().sharedPlayerInfo._bounties;

		MenuManager m = GameObject.Find("MenuManager").GetComponent<MenuManager> ();

		if (bounties.Count == 0)
			emptyText.SetActive (true);
		else
			emptyText.SetActive (false);

		
		bool shouldSelect = true; //mod by used
		int copies = 0;

		// Called once before the loop that registers each new row through SetNavigationGeneration.
		m.ClearNavigationGeneration ();

		foreach (Bounty b in bounties)
		{
			GameObject g = m.SetupGameObject (bountyCopy, copies);
			// Progress reads killed over total; 3 of 10 shows "3 / 10".
			g.transform.FindChild ("Amount Left").GetComponent<Text> ().text = b._numKilled.ToString () + " / " + b._totalToKill.ToString ();
			g.transform.FindChild ("Reward").GetComponent<Text> ().text = b._reward.ToString ();
			g.transform.FindChild ("Name").GetComponent<Text> ().text = b._enemyToKillName;

			if (b._isComplete)
			{
				// The completion image is only switched on here. Each row is a fresh clone, so
				// incomplete bounties keep the template's setting.
				g.transform.FindChild ("Complete").GetComponent<Image>().enabled = true;
			}

			if (shouldSelect)
			{
				shouldSelect = false;
				GameObject.Find("MenuManager").GetComponent<MenuManager>().SetObjectAsSelected(g);
			}

			copies++;

			m.SetNavigationGeneration(g, 0.0f);
		}
		
		bountyCopy.SetActive (false);

		m.SetSubmenuSize (bountyCopy, bounties.Count);
	}
}
