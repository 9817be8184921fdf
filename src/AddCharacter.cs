/*
 * Click handler that writes a character's name, class and class background sprite onto one of four
 * result buttons, using state held by the shared CharacterCreationManager. With no slot under edit
 * it fills the slot given by newCharacterIndex and then increments that index. While editing, it
 * overwrites the slot given by characterEditIndex and resets that index to -1. When the count
 * reaches four, it opens the finish panel and selects its Enter Game button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AddCharacter : MonoBehaviour
{

	public GameObject createdCharacterButton1;

	public GameObject createdCharacterButton2;

	public GameObject createdCharacterButton3;

	public GameObject createdCharacterButton4;

	CharacterCreationManager manager;
	// Use this for initialization
	void Start ()
	{
		manager = GameObject.Find ("CharacterCreationManager").GetComponent<CharacterCreationManager> ();
		// The listener is added only after the manager lookup above, so every click can reach the
		// manager.
		this.GetComponent<Button> ().onClick.AddListener (() => {
			DoAddCharacter();});
	}
	
	private void DoAddCharacter(){
		// The sprite is chosen once, before branching, so a new slot and an edited slot get the
		// same background for the selected class.
		Sprite spr = manager.GetSpriteBackgroundForClass (manager.selectedClass);
		//If edit mode is false
		if (manager.characterEditIndex == -1) {
			GameObject newGO = null;
			if (manager.newCharacterIndex == 0) {
				newGO = createdCharacterButton1;
			}
			if (manager.newCharacterIndex == 1) {
				newGO = createdCharacterButton2;
			}
			if (manager.newCharacterIndex == 2) {
				newGO = createdCharacterButton3;
			}
			if (manager.newCharacterIndex == 3) {
				newGO = createdCharacterButton4;
			}
			newGO.SetActive(true);
			newGO.GetComponent<Image>().sprite = spr;
			// The text format is name, newline, class; EditCharacter splits on the last newline to
			// recover both parts. The name is read before the increment below, so index 0 writes
			// "Asher" on button 1 and then moves to 1.
			newGO.transform.FindChild("Text").GetComponent<Text>().text = manager.GetCurrentCharacter() + "\n" + manager.selectedClass.ToString();
			manager.newCharacterIndex++;
		}
		else{
			//Edit Mode
			GameObject newGO = null;
			if (manager.characterEditIndex == 0) {
				newGO = createdCharacterButton1;
			}
			if (manager.characterEditIndex == 1) {
				newGO = createdCharacterButton2;
			}
			if (manager.characterEditIndex == 2) {
				newGO = createdCharacterButton3;
			}
			if (manager.characterEditIndex == 3) {
				newGO = createdCharacterButton4;
			}
			newGO.SetActive(true);
			newGO.transform.FindChild("Text").GetComponent<Text>().text = manager.GetCurrentCharacter() + "\n" + manager.selectedClass.ToString();
			newGO.GetComponent<Image>().sprite = spr;
			// Edit mode is cleared before the role text below, so GetCurrentCharacter falls back
			// to newCharacterIndex and names the next unfilled character.
			manager.characterEditIndex = -1;
		}
		manager.selectRoleText.text = "Select " + manager.GetCurrentCharacter() + "'s Role";
		// True right after the fourth new character is added, when the index goes from 3 to 4; an
		// edit does not change the count.
		if (manager.newCharacterIndex == 4) {
			manager.finishPanel.SetActive(true);
			manager.selectCharacterPanel.SetActive(false);
			GameObject enterGameButton = manager.finishPanel.transform.FindChild("Enter Game").gameObject; 
			manager.SetObjectAsSelected(enterGameButton);
		}
	}
}
