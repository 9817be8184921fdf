using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Two clicks swap two characters. The first click stores an index, and the second click swaps with
/// it.
/// </summary>
public class MenuDoFormation : MonoBehaviour
{
	public int characterIndex;

	private MenuManager manager;
	private Image selected;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Button>().onClick.AddListener(() => DoFormation());
		manager = GameObject.Find("MenuManager").GetComponent<MenuManager>();
		selected = transform.parent.Find("Selected").GetComponent<Image>();
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update()
	{
		// The highlight shows only on the character picked first and still waiting for a partner.
		if(manager.formationFirstIndex == characterIndex)
		{
			selected.enabled = true;
		}
		else
		{
			selected.enabled = false;
		}
	}

	/// <summary>
	/// Does the formation of the players.
	/// </summary>
	public void DoFormation()
	{
		// if we are not doing formation, don't do formation!
		if(manager.menuOptionSelected != MenuOptionSelected.Formation)
			return;

		var globals = GameObject.Find("Globals").GetComponent<Globals>();

		// can't switch with yourself
		if(characterIndex == manager.formationFirstIndex)
			return;

		// if there is no index selected, save this index
		if(manager.formationFirstIndex == -1)
		{
			// A value of -1 means nothing is waiting.
			manager.formationFirstIndex = characterIndex;
			return;
		}

		// do a swap!
		var playerToMove = globals.playerCharacters[manager.formationFirstIndex];
		globals.playerCharacters[manager.formationFirstIndex] = globals.playerCharacters[characterIndex];
		globals.playerCharacters[characterIndex] = playerToMove;

		// remove formation index
		manager.formationFirstIndex = -1;
	}
}
