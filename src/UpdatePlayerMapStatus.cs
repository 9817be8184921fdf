/*
 * Fills one HUD panel for the party member in the 1-based slot playerPosition of
 * Globals.playerCharacters. It shows a portrait, a health bar and up to three item panels with
 * ammo counts. If the slot is empty at Start, Update only retries the lookup each frame, and the
 * panel is refreshed from the frame after the member first appears.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePlayerMapStatus : MonoBehaviour {

	public int playerPosition;
	private PlayerCharacter pc;
	private Image health;
	private GameObject ammo1Panel;
	private GameObject ammo2Panel;
	private GameObject ammo3Panel;
	private Text ammo1;
	private Text ammo2;
	private Text ammo3;
	private Image portrait;
	private UISpriteFactory spriteFactory;

	void Start () 
	{
		health = transform.Find("Health").GetComponent<Image>();
		ammo1Panel = transform.FindChild("Ammo 1").gameObject;
		ammo2Panel = transform.FindChild("Ammo 2").gameObject;
		ammo3Panel = transform.FindChild("Ammo 3").gameObject;
		ammo1 = ammo1Panel.transform.FindChild("Ammo").GetComponent<Text>();
		ammo2 = ammo2Panel.transform.FindChild("Ammo").GetComponent<Text>();
		ammo3 = ammo3Panel.transform.FindChild("Ammo").GetComponent<Text>();
		portrait = transform.FindChild("Portrait").GetComponent<Image>();
		spriteFactory = GameObject.Find("GlobalData").GetComponent<UISpriteFactory>();

		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		System.Collections.Generic.List<PlayerCharacter> characters = globals.playerCharacters;
		// Slot 1 reads index 0. A slot past the end of the list leaves pc null.
		if(playerPosition-1 < characters.Count)
		{
			pc = characters[playerPosition-1];
		}
	}
	
	void Update () 
	{
		if(pc == null)
		{
			Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
			System.Collections.Generic.List<PlayerCharacter> characters = globals.playerCharacters;
			if(playerPosition-1 < characters.Count)
			{
				pc = characters[playerPosition-1];
			}
			return;
		}

		// Update Profile Image
		portrait.sprite = spriteFactory.GetSprite(pc._name+"Looking");

		// Update Health
		float curAmt = (float)pc._attributes.curHitPoints / (float)pc._attributes.maxHitPoints;
		if(curAmt < 0)
		{
			curAmt = 0;
		}
		health.fillAmount = curAmt;

		Item item = pc.GetItemInIndex(0);
		if(item != null)
		{
			ammo1Panel.SetActive(true);

			// The exact type comparisons match only Weapon or Utility themselves. An item of any
			// other type shows its panel and leaves the ammo text unchanged.
			if(item.GetType() == typeof(Weapon))
			{
				ammo1.text = ((Weapon)item)._ammoRemaining.ToString();
			}
			if(item.GetType() == typeof(Utility))
			{
				ammo1.text = ((Utility)item)._ammoRemaining.ToString();
			}
		}
		else
		{
			ammo1Panel.SetActive(false);
		}

		item = pc.GetItemInIndex(1);
		if(item != null)
		{
			ammo2Panel.SetActive(true);

			if(item.GetType() == typeof(Weapon))
			{
				ammo2.text = ((Weapon)item)._ammoRemaining.ToString();
			}
			if(item.GetType() == typeof(Utility))
			{
				ammo2.text = ((Utility)item)._ammoRemaining.ToString();
			}
		}
		else
		{
			ammo2Panel.SetActive(false);
		}

		item = pc.GetItemInIndex(2);
		if(item != null)
		{
			ammo3Panel.SetActive(true);

			if(item.GetType() == typeof(Weapon))
			{
				ammo3.text = ((Weapon)item)._ammoRemaining.ToString();
			}
			if(item.GetType() == typeof(Utility))
			{
				ammo3.text = ((Utility)item)._ammoRemaining.ToString();
			}
		}
		else
		{
			ammo3Panel.SetActive(false);
		}
	}
}
