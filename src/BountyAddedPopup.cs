/*
 * Grants a set of bounties and shows a popup listing them, with particles shown near screen
 * center. Start stores the bounties in the shared player info, builds the popup text and plays a
 * sound. Update then moves the particles each frame and, once the popup object is gone, removes
 * them and this component.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BountyAddedPopup : MonoBehaviour {

	public GameObject bountyPopupPrefab;
	public List<int> bountiesAdded;

	Transform particles;
	GameObject bountyPopup;
	Globals globals;
	Camera _camera;

	// Use this for initialization
	void Start () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		// Only the first listed id is checked. If the player already has it, the whole set counts
		// as granted and no popup appears.
		if (globals.sharedPlayerInfo._bounties.Find(x => x._id == bountiesAdded[0]) != null) {
			enabled = false;
			Destroy(this);
			return;
		}

		_camera = GameObject.Find("Main Camera").GetComponent<Camera>();

		string popupText = string.Empty;
		foreach (int bountyId in bountiesAdded) {
			Bounty bounty = BountyFactory.GetBounty(bountyId);
			globals.sharedPlayerInfo._bounties.Add(bounty);
			if (popupText.Length > 0) {
				popupText += "\n";
			}

			if (bounty._totalToKill > 1) {
				// For example, a total of 3 gives "Kill 3 " followed by the enemy name and an "s",
				// while a total of 1 gives "Kill " and the name.
				popupText += "Kill " + bounty._totalToKill + " " + bounty._enemyToKillName + "s";
			}
			else {
				popupText += "Kill " + bounty._enemyToKillName;
			}
		}

		bountyPopup = Instantiate(bountyPopupPrefab);
		bountyPopup.transform.SetParent(GameObject.Find("MapGUI").transform, false);
		if (bountiesAdded.Count > 1) {
			bountyPopup.transform.FindChild("Title").GetComponent<Text>().text = "Bounties Added";
		}
		Text bounty_text = bountyPopup.transform.FindChild("Bounty").GetComponent<Text>();
		bounty_text.text = popupText;
		
		particles = bountyPopup.transform.FindChild("Particles");
		// The particles are detached so they outlive the popup, and Update destroys them after the
		// popup is gone.
		particles.SetParent(this.transform.parent);

		GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound("BountySuccess");
	}

	// Update is called once per frame
	void Update () {
		if (bountyPopup == null) {
			Destroy(particles.gameObject);
			Destroy(this);
		}
		else {
			// This is a point 100 pixels above screen center, converted to world space every
			// frame.
			particles.position = _camera.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f + 100, 0));
		}
	}
}
