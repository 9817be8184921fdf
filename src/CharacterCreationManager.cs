/*
 * Holds the shared state of the character-creation screen: the selected class, the number of
 * characters made so far (newCharacterIndex, 0 to 4) and the slot under edit (characterEditIndex,
 * -1 when none). AddCharacter and EditCharacter read and change these fields, while this class
 * plays the accept and cancel sounds and undoes the last added character on cancel. It also maps
 * slot indices to character names and classes to background sprites. Awake resolves the role text,
 * the event system and the GlobalData components that the other methods use.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CharacterCreationManager : MonoBehaviour
{
	public List<GameObject> CharacterClasses;
	public GameObject classDetails;
	public GameObject selectRoleObject;
	public GameObject selectCharacterPanel;
	public GameObject finishPanel;
	public AudioClip acceptSound;
	public AudioClip cancelSound;
	[HideInInspector]
	public Text selectRoleText;
	[HideInInspector]
	public PlayerClass selectedClass;
	[HideInInspector]
	public int newCharacterIndex;
	
	EventSystem eventSystem;
	[HideInInspector]
	public int characterEditIndex = -1;

	MusicSFXManager musicSfxManager;
	UISpriteFactory uiSpriteFactory;


	void Awake(){
		selectRoleText = selectRoleObject.GetComponent<Text> ();
		eventSystem = GameObject.Find ("Globals").GetComponent<EventSystem> ();
		GameObject gd = GameObject.Find ("GlobalData");
		musicSfxManager = gd.GetComponent<MusicSFXManager>();
		uiSpriteFactory = gd.GetComponent<UISpriteFactory>();
	}

	// Use this for initialization
	void Start ()
	{
		SetObjectAsSelected (GameObject.Find ("Mech"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The accept sound plays on any accept key or left click, whether or not the click lands
		// on anything.
		if (InputKeys.Accept () || Input.GetMouseButtonDown(0)) {
			
			musicSfxManager.PlaySound(acceptSound);
		}
		if (InputKeys.Cancel () || Input.GetMouseButtonDown(1)) {

			musicSfxManager.PlaySound(cancelSound);
			// Cancel always leaves edit mode first, and then also removes the last added character
			// when there is one, even if the cancel came during an edit.
			characterEditIndex = -1;
			// A count of 4 means the finish panel is open, so the character panel is shown again
			// and Mech is reselected before the removal below drops the count to 3.
			if(this.newCharacterIndex == 4){
				finishPanel.SetActive(false);
				selectCharacterPanel.SetActive(true);
				SetObjectAsSelected (GameObject.Find ("Mech"));
			}
			if(this.newCharacterIndex > 0){
				GameObject finChars = GameObject.Find("Finished Characters");
				// Finished buttons are named from 1 while the index starts at 0, so a count of 2
				// hides "Character 2", the second one added.
				finChars.transform.FindChild("Character " + newCharacterIndex.ToString()).gameObject.SetActive(false);
				newCharacterIndex--;
				selectRoleText.text = "Select " + GetCurrentCharacter() + "'s Role";
			}
		}
	}

	/// <summary>
	/// The edit slot takes priority over the count: characterEditIndex 2 returns "Adara" even when
	/// newCharacterIndex is 4. With no edit and a count of 4, it returns an empty string.
	/// </summary>
	public string GetCurrentCharacter(){
		if (characterEditIndex == 0) {
			return "Asher";
		}
		if (characterEditIndex == 1) {
			return "Zaine";
		}
		if (characterEditIndex == 2) {
			return "Adara";
		}
		if (characterEditIndex == 3) {
			return "Kailyn";
		}
		if(newCharacterIndex == 0){
			return "Asher";
		}
		if(newCharacterIndex == 1){
			return "Zaine";
		}
		if(newCharacterIndex == 2){
			return "Adara";
		}
		if(newCharacterIndex == 3){
			return "Kailyn";
		}
		return "";
	}

	public void SetObjectAsSelected(GameObject go){
		// Used after panel switches so the newly shown panel has a selected object.
		eventSystem.SetSelectedGameObject (go);
	}

	/// <summary>
	/// Each class maps to one named sprite, and a class not listed here falls back to the same blue
	/// used for Mechanic.
	/// </summary>
	public Sprite GetSpriteBackgroundForClass(PlayerClass playerClass){
		if (playerClass == PlayerClass.Cyborg) {
			return uiSpriteFactory.GetSprite("UIredBG");
		}
		if (playerClass == PlayerClass.Initial) {
			return uiSpriteFactory.GetSprite("UInormalBG");
		}
		if (playerClass == PlayerClass.Mech) {
			return uiSpriteFactory.GetSprite("UIorangeBG");
		}
		if (playerClass == PlayerClass.Mechanic) {
			return uiSpriteFactory.GetSprite("UIblueBG");
		}
		if (playerClass == PlayerClass.Medbot) {
			return uiSpriteFactory.GetSprite("UIpinkBG");
		}
		if (playerClass == PlayerClass.Ranger) {
			return uiSpriteFactory.GetSprite("UIgreenBG");
		}
		if (playerClass == PlayerClass.Spreadbot) {

			return uiSpriteFactory.GetSprite("UIyellowBG");
		}
		if (playerClass == PlayerClass.Technologist) {
			return uiSpriteFactory.GetSprite("UIpurpleBG");
		}
		return uiSpriteFactory.GetSprite("UIblueBG");
	}
}
