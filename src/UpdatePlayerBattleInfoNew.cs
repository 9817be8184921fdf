/*
 * Fills, every frame, one player's battle card, chosen by matching the position field, from the
 * battle manager's player list. The card shows the class background, portrait, name, hit points,
 * charge, and the three item slots with ammo. The three slot buttons are enabled only while this
 * player is taking the turn. Start caches child components by fixed names and keeps the list
 * object held by battleManager.players at that moment.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePlayerBattleInfoNew : MonoBehaviour
{
	public int position;

	Image portrait;
	Image classBackground;
	Text playerName;
	Text slotName1;
	Text slotName2;
	Text slotName3;
	Text ammo1;
	Text ammo2;
	Text ammo3;
	Text hp;
	Image hpBar;
	Text charge;
	Image chargeBar;

	Button slot1ReEquip;
	Button slot2ReEquip;
	Button slot3ReEquip;

	System.Collections.Generic.List<PlayerInBattle> players;
	BattleManager battleManager;
	UISpriteFactory uiSpriteFactory;

	// Use this for initialization
	void Start ()
	{
		portrait = transform.FindChild ("Portrait").GetComponent<Image> ();
		classBackground = GetComponent<Image> ();
		playerName = transform.FindChild ("Name").GetComponent<Text> ();
		Transform slot1 = transform.FindChild ("Player Slot 1");
		Transform slot2 = transform.FindChild ("Player Slot 2");
		Transform slot3 = transform.FindChild ("Player Slot 3");
		slotName1 = slot1.FindChild ("Item Name").GetComponent<Text>();
		slotName2 = slot2.FindChild ("Item Name").GetComponent<Text>();
		slotName3 = slot3.FindChild ("Item Name").GetComponent<Text>();
		ammo1 = slot1.FindChild ("Ammo").GetComponent<Text>();
		ammo2 = slot2.FindChild ("Ammo").GetComponent<Text>();
		ammo3 = slot3.FindChild ("Ammo").GetComponent<Text>();

		slot1ReEquip = slot1.GetComponent<Button> ();
		slot2ReEquip = slot2.GetComponent<Button> ();
		slot3ReEquip = slot3.GetComponent<Button> ();

		// GetComponentInChildren takes the first Text or Image found on "HP" or below it, so the
		// hierarchy order decides which one is used; the same holds for "Speed".
		hp = transform.FindChild ("HP").GetComponentInChildren<Text>();
		hpBar = transform.FindChild ("HP").GetComponentInChildren<Image>();
		charge = transform.FindChild ("Speed").GetComponentInChildren<Text>();
		chargeBar = transform.FindChild ("Speed").GetComponentInChildren<Image>();

		battleManager = GameObject.Find ("BattleManager").GetComponent<BattleManager> ();
		players = battleManager.players;
		uiSpriteFactory = GameObject.Find ("GlobalData").GetComponent<UISpriteFactory> ();
	}

	/// <summary>
	/// Exact type match: null or any other type gives an empty string rather than an ammo count.
	/// </summary>
	string GetAmmo(Item i){
		if (i == null) {
			return string.Empty;
		}
		if(i.GetType() == typeof(Weapon)){
			return ((Weapon)i)._ammoRemaining.ToString ();
		}
		if(i.GetType() == typeof(Utility)){
			return ((Utility)i)._ammoRemaining.ToString();
		}
		return string.Empty;
	}

	// Update is called once per frame
	void Update ()
	{
		PlayerInBattle p = null;
		// There is no break, so if two players share a position the last one in the list is shown.
		foreach (PlayerInBattle player in players) {
			if (player._position == position) {
				p = player;
			}
		}
		// With no player at this position nothing is cleared; the card keeps whatever it last
		// showed.
		if (p == null) {
			return;
		}

		//Disable if not active player
		if (battleManager.playerTakingTurn != null && battleManager.playerTakingTurn._position == position) {
			this.slot1ReEquip.enabled = true;
			this.slot2ReEquip.enabled = true;
			this.slot3ReEquip.enabled = true;
		} else {
			this.slot1ReEquip.enabled = false;
			this.slot2ReEquip.enabled = false;
			this.slot3ReEquip.enabled = false;
		}

		//Set class background
		if (p._playerCharacter._class == PlayerClass.Cyborg) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIredBG");
		}
		if (p._playerCharacter._class == PlayerClass.Initial) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UInormalBG");
		}
		if (p._playerCharacter._class == PlayerClass.Mech) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIorangeBG");
		}
		if (p._playerCharacter._class == PlayerClass.Mechanic) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIblueBG");
		}
		if (p._playerCharacter._class == PlayerClass.Medbot) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIpinkBG");
		}
		if (p._playerCharacter._class == PlayerClass.Ranger) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIgreenBG");
		}
		if (p._playerCharacter._class == PlayerClass.Spreadbot) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIyellowBG");
		}
		if (p._playerCharacter._class == PlayerClass.Technologist) {
			classBackground.sprite = uiSpriteFactory.GetSprite("UIpurpleBG");
		}

		// The sprite name is the character name plus "Looking": "Asher" looks up "AsherLooking".
		portrait.sprite = uiSpriteFactory.GetSprite(p._playerCharacter._name + "Looking");
	
		playerName.text = p._playerCharacter._name;
		hp.text = p._curAttributes.curHitPoints + "/" + p._curAttributes.maxHitPoints;
		// 30 of 120 hit points gives a fill of 0.25.
		float percent = (float)p._curAttributes.curHitPoints / (float)p._curAttributes.maxHitPoints;
		hpBar.fillAmount = percent;
		charge.text = p._readyToMoveCounter + "%";
		// The counter is read as a percent: 75 shows "75%" and fills 0.75 of the bar.
		chargeBar.fillAmount = p._readyToMoveCounter * .01f;
		// Item indices 0, 1 and 2 feed slots 1, 2 and 3; an empty slot blanks both its name and
		// its ammo.
		Item i = p._playerCharacter.GetItemInIndex (0);
		if (i == null) {
			slotName1.text = string.Empty;
			ammo1.text = string.Empty;
		} 
		else {
			slotName1.text = i._name;
			ammo1.text = GetAmmo(i);
		}
		i = p._playerCharacter.GetItemInIndex (1);
		if (i == null) {
			slotName2.text = string.Empty;
			ammo2.text = string.Empty;
		} 
		else {
			slotName2.text = i._name;
			ammo2.text = GetAmmo(i);
		}
		i = p._playerCharacter.GetItemInIndex (2);
		if (i == null) {
			slotName3.text = string.Empty;
			ammo3.text = string.Empty;
		} 
		else {
			slotName3.text = i._name;
			ammo3.text = GetAmmo(i);
		}
		

	}
}
