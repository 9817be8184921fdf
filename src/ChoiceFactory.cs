/*
 * Builds on-screen choice buttons for story prompts and applies the player's pick to shared game
 * state. CreateChoice maps a prompt id to a list of option labels and spawns one button per label
 * under MapGUI, each tagged with the prompt id. It skips any id already recorded in
 * globals.alreadyMadeChoices. ChoiceMade takes that id and the chosen label and updates globals:
 * mission number, bounties, shop stock, inventory, killed enemies, opened treasures and recorded
 * choices. It returns message lines for the player, or null. Recording an id in alreadyMadeChoices
 * is what stops CreateChoice from offering that prompt again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ChoiceFactory : MonoBehaviour {
	/// <summary>
	/// Resolved in Start and used by both public methods, so neither may run before Start.
	/// </summary>
	private Globals globals;
	public GameObject choiceButtonPrefab;
	
	// Use this for initialization
	void Start () {
		globals = GameObject.Find("Globals").GetComponent<Globals>();
	}
	
	/// <summary>
	/// Returns true only when buttons were spawned, and false when the id is already recorded or
	/// matches no prompt. Each check below is an independent if, so an id matching several rules
	/// gets all of their labels.
	/// </summary>
	public bool CreateChoice(string id) {
		if (globals.alreadyMadeChoices.Contains(id)) {
			return false;
		}
		List<string> choices = new List<string>();

		// Early weapons
		if (id == "first weapon") {
			choices.Add("Buy Rocket Launcher");
			choices.Add("Buy Ice Beam");
			choices.Add("Buy Gatling Gun");
		}
		if (id == "buy first weapon") {
			choices.Add("Buy Rocket Launcher");
			choices.Add("Buy Ice Beam");
			choices.Add("Buy Gatling Gun");
		}

		// Opt items
		if (id == "swamp forest merc caught") {
			choices.Add("Don't tell him anything yet");
			choices.Add("Tell him you saw the mercenary running past");
		}
		if (id == "swamp forest merc") {
			choices.Add("Stay away for now");
			choices.Add("Approach him");
		}
		if (id == "optional prison sequence") {
			choices.Add("Accept his offer");
			choices.Add("Ignore him");
		}

		if (id == "technologist offer") {
			choices.Add("Not sure yet");
			choices.Add("Kinetic");
			choices.Add("Thermal");
			choices.Add("Chemical");
			choices.Add("Nuclear");
		}
	
		// New bounties
		if (id.Contains("mission")) {
			if (id.Contains("2")) {
				choices.Add("Prison Break");
			}
			if (id.Contains("3")) {
				choices.Add("Army Reinforcement");
			}
			if (id.Contains("4")) {
				choices.Add("Hunter");
			}
			if (id.Contains("5")) {
				choices.Add("Assault");
			}
			if (id.Contains("6")) {
				choices.Add("Defense");
			}
			if (id.Contains("7")) {
				choices.Add("Lost and Found");
			}
			if (id.Contains("8")) {
				choices.Add("Survivors");
			}
			if (id.Contains("9")) {
				choices.Add("Final");
			}
		}

		// Enemy Camp trading
		if (id == "mech battle camp trading") {
			choices.Add("Talk to someone else");
			choices.Add("Trade with mech for VX Gas (Weapon)");
		}
		if (id == "ranger battle camp trading") {
			choices.Add("Talk to someone else");
			choices.Add("Trade with ranger for Compound A (Utility)");
		}
		if (id == "medbot battle camp trading") {
			choices.Add("Talk to someone else");
			choices.Add("Trade with medbot for Biosteel Armor");
		}
		if (id == "cyborg battle camp trading") {
			choices.Add("Talk to someone else");
			choices.Add("Trade with cyborg for Cluster Shot (Utility)");
		}
		if (id == "technologist battle camp trading") {
			choices.Add("Talk to someone else");
			choices.Add("Trade with technologist for Smoke Bomb (Utility)");
		}

		// Enemy Camp Fight
		if (id.Contains("battle camp fight")) {
			choices.Add("Stay back");
			choices.Add("Fight with them");
		}

		// Camp Tanks vs Mechs
		if (id.Contains("help from camp")) {
			choices.Add("I don't like fighting Tanks");
			choices.Add("I don't like fighting Mechs");
		}

		// Assasin in Way
		if (id.Contains("naim ambush")) {
			choices.Add("The Way might have something to it...");
			choices.Add("No, I don't believe in that stuff.");
		}

		// No matching rule means no buttons and false, the same result as an already made choice.
		if (choices.Count == 0) {
			return false;
		}

		// MapGUI is found by object name and must exist whenever at least one choice was built.
		Transform mapGui = GameObject.Find("MapGUI").transform;
		for (int i = 0; i < choices.Count; i++) {
			GameObject choice = (GameObject)Instantiate(choiceButtonPrefab);
			choice.transform.SetParent(mapGui);
			UnityEngine.UI.Text buttonText = choice.transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
			buttonText.text = choices[i];

			// Buttons stack downward from screen centre, 40 pixels apart. With three choices they
			// sit at the centre height, 40 below it and 80 below it.
			Vector2 position = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);

			position.y -= i * 40;
			choice.transform.position = position;

			// Each button carries the prompt id rather than its label, so the id and the picked
			// label can later be passed together to ChoiceMade.
			choice.GetComponent<ChoiceButton>().choiceId = id;
		}

		return true; // choices available
	}

	/// <summary>
	/// Returns message lines describing what was gained, or null when the pick yields nothing, as
	/// for mission picks or "Stay back". Branches are independent, and a later assignment to
	/// itemsObtained replaces an earlier one.
	/// </summary>
	public List<string> ChoiceMade(string id, string choiceMade) {
		List<string> itemsObtained = null;
		// Taken from the same GameObject and used only by the technologist branch.
		ItemFactory itemFactory = GetComponent<ItemFactory>();

		// Mission picks set currentMission and sometimes add bounties, but they record nothing in
		// alreadyMadeChoices.
		if (id.Contains("mission")) {
			if (choiceMade == "Prison Break") {
				globals.currentMission = 2;
				
				// Bounty 5 added here is the one the optional prison sequence removes later.
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(3));
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(4));
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(5));
			}
			if (choiceMade == "Army Reinforcement") {
				globals.currentMission = 3;
			}
			if (choiceMade == "Hunter") {
				globals.currentMission = 4;
				
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(6));
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(7));
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(8));
			}
			if (choiceMade == "Assault") {
				globals.currentMission = 5;
			}
			if (choiceMade == "Defense") {
				globals.currentMission = 6;
			}
			if (choiceMade == "Lost and Found") {
				globals.currentMission = 7;
				
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(9));
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(10));
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(11));
				globals.sharedPlayerInfo._bounties.Add(BountyFactory.GetBounty(12));
			}
			if (choiceMade == "Survivors") {
				globals.currentMission = 8;
			}
			if (choiceMade == "Final") {
				globals.currentMission = 9;
			}
		}
		
		// Either swamp merc outcome records both swamp ids, which closes both prompts. The other
		// options record nothing, so their prompt comes back next time.
		if (id == "swamp forest merc caught" && choiceMade == "Tell him you saw the mercenary running past") {
			globals.alreadyMadeChoices.Add(id);
			globals.alreadyMadeChoices.Add("swamp forest merc");

			globals.shopOptionsAvailable.Add("Deflector Gloves");
			globals.shopOptionsAvailable.Add("Deflector Vest");
			globals.shopOptionsAvailable.Add("Deflector Pants");
			globals.shopOptionsAvailable.Add("Blast Harness");
			globals.shopOptionsAvailable.Add("Blast Suit");
			globals.shopOptionsAvailable.Add("Blast Boots");
			
			itemsObtained = new List<string>();
			itemsObtained.Add("Deflector and Blast armor");
			itemsObtained.Add("now available in the shop!");
		}

		if (id == "swamp forest merc" && choiceMade == "Approach him") {
			globals.alreadyMadeChoices.Add(id);
			globals.alreadyMadeChoices.Add("swamp forest merc caught");
			
			globals.shopOptionsAvailable.Add("Particle Beam");
			
			itemsObtained = new List<string>();
			itemsObtained.Add("Particle Beam");
			itemsObtained.Add("now available in the shop!");
		}

		// The id is recorded whatever the answer, so "Ignore him" also closes this prompt.
		if (id == "optional prison sequence") {
			globals.alreadyMadeChoices.Add(id);
			if (choiceMade == "Accept his offer") {
				globals.alreadyMadeChoices.Add("optional prison sequence let him go");
				
				globals.shopOptionsAvailable.Add("Plutonium Isotope");
				globals.shopOptionsAvailable.Add("Force Arms");
				globals.shopOptionsAvailable.Add("Force Body");
				globals.shopOptionsAvailable.Add("Force Legs");
				globals.shopOptionsAvailable.Add("Speed Boost");
				
				// First throws when no bounty has _id 5. This path therefore relies on bounty 5
				// having been added, as the Prison Break pick does.
				globals.sharedPlayerInfo._bounties.Remove(globals.sharedPlayerInfo._bounties.First(b => b._id == 5));

				itemsObtained = new List<string>();
				itemsObtained.Add("Plutonium Isotope, Speed Boost, and Force Armor");
				itemsObtained.Add("now available in the shop!");

				// Broen is looked up by object name. If it is present, its enemy id is recorded as
				// killed, and its MapEnemy, collider and Circle child are disabled rather than
				// destroyed.
				GameObject broen = GameObject.Find("Broen");
				if (broen != null) {
					MapEnemy enemyBroen = broen.GetComponent<MapEnemy>();
					globals.enemyIdsKilled.Add(enemyBroen.enemyId);
					
					enemyBroen.enabled = false;
					broen.GetComponent<BoxCollider2D>().enabled = false;
					broen.transform.Find("Circle").gameObject.SetActive(false);
				}
			}
		}
		
		// "Not sure yet" records nothing, so the offer reappears. Any other answer grants the
		// matching item plus Hex Cannon and stocks Acid Bomb.
		if (id == "technologist offer" && choiceMade != "Not sure yet") {
			globals.alreadyMadeChoices.Add(id);
			itemsObtained = new List<string>();
			
			string item = string.Empty;
			
			if (choiceMade == "Kinetic") {
				item = "Kinetic Equalizer";
			}
			if (choiceMade == "Thermal") {
				item = "Thermal Regulator";
			}
			if (choiceMade == "Chemical") {
				item = "Chemical Neutralizer";
			}
			if (choiceMade == "Nuclear") {
				item = "Force Diffuser";
			}
			
			globals.sharedPlayerInfo._items.Add(itemFactory.GetItem(item));
			itemsObtained.Add(item + " obtained");

			globals.sharedPlayerInfo._items.Add(itemFactory.GetItem("Hex Cannon"));
			itemsObtained.Add("Hex Cannon obtained");

			globals.shopOptionsAvailable.Add("Acid Bomb");
			itemsObtained.Add("Acid Bomb added to the store");
		}

		// Backing out undoes the player's last move and removes the id, so the trade prompt can
		// appear again when the player returns.
		if (id.Contains("battle camp trading")) {
			if (choiceMade == "Talk to someone else") {
				GameObject.Find("Player").GetComponent<PlayerMovement>().UndoMove();
				globals.alreadyMadeChoices.Remove(id);
			} else {
				globals.alreadyMadeChoices.Add(id);
				
				// Once three camp trades are recorded, all five trading ids are marked as made,
				// which closes the remaining two. For example, trading with mech, ranger and then
				// medbot leaves the cyborg and technologist trades unavailable. The Contains
				// checks stop duplicate entries.
				if (globals.alreadyMadeChoices.FindAll(x => x.Contains("battle camp trading")).Count == 3) {
					if (!globals.alreadyMadeChoices.Contains("mech battle camp trading")) {
						globals.alreadyMadeChoices.Add("mech battle camp trading");
					}
					if (!globals.alreadyMadeChoices.Contains("ranger battle camp trading")) {
						globals.alreadyMadeChoices.Add("ranger battle camp trading");
					}
					if (!globals.alreadyMadeChoices.Contains("medbot battle camp trading")) {
						globals.alreadyMadeChoices.Add("medbot battle camp trading");
					}
					if (!globals.alreadyMadeChoices.Contains("cyborg battle camp trading")) {
						globals.alreadyMadeChoices.Add("cyborg battle camp trading");
					}
					if (!globals.alreadyMadeChoices.Contains("technologist battle camp trading")) {
						globals.alreadyMadeChoices.Add("technologist battle camp trading");
					}
				}
			
				if (id == "mech battle camp trading") {
					itemsObtained = new List<string>();

					globals.shopOptionsAvailable.Add("VX Gas");
					
					itemsObtained.Add("VX Gas added to the store");
				}
				
				if (id == "ranger battle camp trading") {
					itemsObtained = new List<string>();

					globals.shopOptionsAvailable.Add("Compound A");
					
					itemsObtained.Add("Compound A added to the store");
				}

				if (id == "medbot battle camp trading") {
					itemsObtained = new List<string>();

					globals.shopOptionsAvailable.Add("Biosteel Arm Plate");
					globals.shopOptionsAvailable.Add("Biosteel Chest Plate");
					globals.shopOptionsAvailable.Add("Biosteel Leg Plate");
					
					itemsObtained.Add("Biosteel armor added to the store");
				}

				if (id == "cyborg battle camp trading") {
					itemsObtained = new List<string>();

					globals.shopOptionsAvailable.Add("Cluster Shot");
					
					itemsObtained.Add("Cluster Shot added to the store");
				}

				if (id == "technologist battle camp trading") {
					itemsObtained = new List<string>();

					globals.shopOptionsAvailable.Add("Smoke Bomb");
					
					itemsObtained.Add("Smoke Bomb added to the store");
				}
			}
		}

		// "Stay back" mirrors the trading back-out. Fighting records the id, removes a fixed set
		// of map enemies and marks a fixed set of treasures as opened.
		if (id.Contains("battle camp fight")) {
			if (choiceMade == "Stay back") {
				GameObject.Find("Player").GetComponent<PlayerMovement>().UndoMove();
				globals.alreadyMadeChoices.Remove(id);
			} else {
				globals.alreadyMadeChoices.Add(id);

				// Each id is added to enemyIdsKilled even when no matching MapEnemy is in the
				// current scene. Matching enemies that are present are destroyed.
				List<int> enemyIdsRemoved = new List<int>{354, 355, 357, 358, 359, 360, 361, 362, 363, 365, 367, 369, 373, 375, 377};

				MapEnemy[] mapEnemies = Object.FindObjectsOfType<MapEnemy>();

				foreach (int i in enemyIdsRemoved) {
					globals.enemyIdsKilled.Add(i);
					foreach (MapEnemy mapEnemy in mapEnemies) {
						if (mapEnemy.enemyId == i) {
							Destroy(mapEnemy.gameObject);
						}
					}
				}

				// Each id is recorded as opened, and any matching Treasure in the scene gets
				// OpenNoTreasure called on it.
				List<int> treasureIdsOpened = new List<int>{354, 356, 357, 358};
				Treasure[] treasures = Object.FindObjectsOfType<Treasure>();
				foreach (int i in treasureIdsOpened) {
					globals.treasureIdsOpened.Add(i);
					foreach (Treasure treasure in treasures) {
						if (treasure.treasureId == i) {
							treasure.OpenNoTreasure();
						}
					}
				}
			}
		}

		// Only this exact id is recorded and rewarded here. Each answer stocks one weapon and
		// reports it.
		if (id == "help from camp") {
			itemsObtained = new List<string>();
			globals.alreadyMadeChoices.Add(id);
			if (choiceMade == "I don't like fighting Tanks") {
				globals.shopOptionsAvailable.Add("Magma Blast");
				itemsObtained.Add("Magma Blast added to the store");
			}
			if (choiceMade == "I don't like fighting Mechs") {
				globals.shopOptionsAvailable.Add("Flux Beam");
				itemsObtained.Add("Flux Beam added to the store");
			}
		}

		// Either answer only records the ambush id, and nothing is returned for it.
		if (id == "naim ambush") {
			globals.alreadyMadeChoices.Add("naim ambush");
		}

		return itemsObtained;
	}
}
