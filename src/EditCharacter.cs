/*
 * Click handler on a finished-character button that reopens class selection for that slot. It sets
 * characterEditIndex so AddCharacter's next click overwrites this slot. It then swaps the panels,
 * recovers the name and class from the button text, and loads the matching class details.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class EditCharacter : MonoBehaviour
{
	
	public int characterIndex;
	CharacterCreationManager manager;
	// Use this for initialization
	void Start ()
	{
		manager = GameObject.Find ("CharacterCreationManager").GetComponent<CharacterCreationManager> ();
		this.GetComponent<Button> ().onClick.AddListener (() => {
			Edit();});
	}
	public void Edit(){
		this.manager.characterEditIndex = characterIndex;
		this.manager.finishPanel.SetActive (false);
		this.manager.selectCharacterPanel.SetActive (true);

		string currentButtonText = this.GetComponentInChildren<Text> ().text;
		// Text written by AddCharacter as "Zaine\nRanger" gives index 5, the name "Zaine" and the
		// class part "\nRanger" with its newline kept.
		int index = currentButtonText.LastIndexOf ("\n");
		string charName = currentButtonText.Remove (index);
		string playerClassAsString = currentButtonText.Remove (0, index);
		PlayerClass curPlayerClass = (PlayerClass)Enum.Parse (typeof(PlayerClass), playerClassAsString);


		manager.selectRoleText.text = "Select " + charName + "'s Role";
		// Class objects are matched by GameObject name equal to the enum name.
		foreach (GameObject go in this.manager.CharacterClasses){
			if (curPlayerClass.ToString() == go.name){
				go.GetComponent<LoadCharacterDetails> ().LoadInfo();
				break;
			}
		}
	}
}
