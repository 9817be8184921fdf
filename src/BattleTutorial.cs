/*
 * Runs the battle tutorial. Start removes the tutorial unless the global tutorial flag is set. The
 * two setup methods give BattleManager a fixed party and enemy group. Update steps a prompt stage
 * forward as the player acts. The stage goes up by one each time a new player turn begins, that
 * is, when BattleManager.playerTakingTurn becomes non-null after being null. Some stages also move
 * it on within a turn once BattleManager shows the expected target or panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BattleTutorial : MonoBehaviour {
	private Globals globals;
	private GameObject globalData;
	private BattleManager battleManager;
	private GameObject tutorialTextObject;
	private Text tutorialText;
	/// <summary>
	/// True once the current player turn has been counted; cleared whenever no player is taking a
	/// turn.
	/// </summary>
	private bool inTurn;
	/// <summary>
	/// Tutorial stage shown by Update; 0 until the first player turn begins.
	/// </summary>
	private int turn;

	private void Start () 
	{	
		this.globals = GameObject.Find("Globals").GetComponent<Globals>();
		this.globalData = GameObject.Find("GlobalData");
		this.tutorialTextObject = GameObject.Find("Battle Tutorial");
		// Found before the check below: Update still runs once in the frame the object is destroyed.
		this.battleManager = GameObject.Find("BattleManager").GetComponent<BattleManager>();

		// The tutorial runs only while this flag is set, and Update clears it at stage 1, so a
		// later Start removes both this object and the prompt box.
		if (!this.globals.isBattleTutorialScene) {
			Destroy(this.gameObject);
			Destroy(this.tutorialTextObject);
			return;
		}

		GameObject.Find("Tutorials").SetActive(false);

		this.turn = 0;
		this.tutorialText = this.tutorialTextObject.transform.FindChild("Text").GetComponent<Text>();
	}

	/// <summary>
	/// Replaces the caller's list with enemy buttons 1 and 2 and hides buttons 3 and 4, so only two
	/// enemy slots can be used.
	/// </summary>
	public void EnemiesSetup(ref List<GameObject> activeEnemyButtons)
	{
		EnemyFactory enemyFactory = this.globalData.GetComponent<EnemyFactory>();
		
		this.battleManager.enemies = enemyFactory.CreateEnemiesForBattle("battleTutorial");

		activeEnemyButtons = new List<GameObject>();
		activeEnemyButtons.Add(GameObject.Find("Enemy Button 1"));
		activeEnemyButtons.Add(GameObject.Find("Enemy Button 2"));

		GameObject.Find("Enemy Button 3").SetActive(false);
		GameObject.Find("Enemy Button 4").SetActive(false);
	}

	public void PlayersSetup(ref List<GameObject> activePlayerButtons, GameObject playerInBattlePrefab)
	{
		ItemFactory itemFactory = this.globalData.GetComponent<ItemFactory>();

		// Both characters share this one info object, so the Particle Beam added here is open to
		// either of them; stage 7 has Zaine equip it.
		SharedPlayerInfo shared = new SharedPlayerInfo();
		shared._items.Add(itemFactory.GetItem("Particle Beam"));

		GameObject playerInBattleObject = (GameObject)Instantiate(playerInBattlePrefab);
		playerInBattleObject.transform.SetParent(GameObject.Find("Battle").transform);
		playerInBattleObject.GetComponent<SpriteAnimation>().Load("AsherInitialBattle");

		Utility utility1 = (Utility)itemFactory.GetItem("Medkit");
		Weapon weapon1 = (Weapon)itemFactory.GetItem("Rifle");

		// Asher's speed of 10 beats Zaine's 9. UpdateCounter adds speed × 0.5 from zero, so Asher
		// reaches 100 after 20 steps and Zaine after 23, and Asher acts first as stages 2 and 3
		// expect.
		PlayerCharacter playerCharacter = new PlayerCharacter("Asher", PlayerClass.Initial, new Attributes { curHitPoints = 60, maxHitPoints = 60, speed = 10, armor = new DamageTypes { } }, shared);
		playerCharacter._utility1 = utility1;
		playerCharacter._weapon1 = weapon1;

		PlayerInBattle playerInBattle = playerInBattleObject.GetComponent<PlayerInBattle>();
		playerInBattle.SetData(playerCharacter, 1);
		this.battleManager.players.Add(playerInBattle);

		playerInBattleObject = (GameObject)Instantiate(playerInBattlePrefab);
		playerInBattleObject.transform.SetParent(GameObject.Find("Battle").transform);
		playerInBattleObject.GetComponent<SpriteAnimation>().Load("ZaineInitialBattle");

		Weapon weapon2 = (Weapon)itemFactory.GetItem("Laser");

		playerCharacter = new PlayerCharacter("Zaine", PlayerClass.Initial, new Attributes { curHitPoints = 60, maxHitPoints = 60, speed = 9, armor = new DamageTypes { } }, shared);
		playerCharacter._weapon1 = weapon2;

		playerInBattle = playerInBattleObject.GetComponent<PlayerInBattle>();
		playerInBattle.SetData(playerCharacter, 2);
		this.battleManager.players.Add(playerInBattle);

		// As with the enemies, only player buttons and panels 1 and 2 stay active.
		activePlayerButtons = new List<GameObject>();
		activePlayerButtons.Add(GameObject.Find("Player Button 1"));
		activePlayerButtons.Add(GameObject.Find("Player Button 2"));

		GameObject.Find("Player Button 3").SetActive(false);
		GameObject.Find("Player Button 4").SetActive(false);

		GameObject.Find("Player Panel 3").SetActive(false);
		GameObject.Find("Player Panel 4").SetActive(false);
	}

	private void Update () 
	{
		if (this.battleManager.playerTakingTurn != null)
		{
			this.tutorialTextObject.SetActive(true);

			// Counts a turn only on its first frame; the flag stops later frames of the same turn
			// from moving the stage.
			if (!this.inTurn) {
				this.turn++;
			}
			this.inTurn = true;

			// The stage checks run in sequence with no else, so a stage that advances falls into
			// the next one in the same frame: a click at stage 1 makes it 2, and the targeting
			// prompt replaces the first text at once.
			if (this.turn == 1) {
				this.globals.isBattleTutorialScene = false;
				this.tutorialText.text = "The red bars represent Health.\nThe orange bars represent how ready they are to take an action.\nClick or push Enter to continue.";
				if (InputKeys.Accept() || Input.GetMouseButton(0)) {
					this.turn++;
				}
			}
			if (this.turn == 2) {
				this.tutorialText.text = "Click on a snake to target it.";
				// Waits until an enemy is targeted and the slot panel is open, so the player can
				// now choose a weapon.
				if (this.battleManager.characterTargeted != null && this.battleManager.characterTargeted.GetType() == typeof(EnemyInBattle) && this.battleManager.selectSlotPanel.activeSelf) {
					this.turn++;
				}
			}
			// Stages 3, 5, 6, 11 and 12 have no condition here; each ends when the next player
			// turn starts and the stage goes up by one.
			if (this.turn == 3) {
				this.tutorialText.text = "Click on Rifle to attack the target with it.";
			}
			if (this.turn == 4) {
				this.tutorialText.text = "Now Zaine's charge bar filled up and\nhe is ready to take his turn.\nClick on a snake to target it.";
				if (this.battleManager.characterTargeted != null && this.battleManager.characterTargeted.GetType() == typeof(EnemyInBattle) && this.battleManager.selectSlotPanel.activeSelf) {
					this.turn++;
				}
			}
			if (this.turn == 5) {
				this.tutorialText.text = "Zaine has different weapons equipeed then Asher.\nLet's attack a snake with your Laser now.";
			}
			if (this.turn == 6) {
				this.tutorialText.text = "Oh no!  The laser did No Damage.\nThe snakes are resistant to Thermal attacks like Lasers.\nLet's finish him off with the Rifle.";
			}
			if (this.turn == 7) {
				this.tutorialText.text = "Time to equip a different weapon since Lasers don't work.\nSelect slot 2 on Zaine's panel\nthen select the Particle Beam";
				// Opening the item panel skips from 7 to 9. No stage handles 9, so the stage 7
				// text stays until the next turn begins and the stage reaches 10.
				if (this.battleManager.selectItemPanel.activeSelf) {
					this.turn++;
					this.turn++;
				}
			}

			if (this.turn == 10) {
				this.tutorialText.text = "Zaine has taken some damage.\nLet's heal him.\nSelect Zaine on the bottom row.";
				// Any targeted ally counts here; no panel state is checked.
				if (this.battleManager.characterTargeted != null && this.battleManager.characterTargeted.GetType() == typeof(PlayerInBattle)) {
					this.turn++;
				}
			}
			if (this.turn == 11) {
				this.tutorialText.text = "Healing and defensive items show up to use when you select allies.\nSelect Medpack to heal him.";
			}
			if (this.turn == 12) {
				this.tutorialText.text = "Time to finish this guy off with a Particle Beam shot.\nTarget the snake and select Particle Beam.";
			}
			if (this.turn == 13) {
				this.tutorialText.text = "Victory!";
			}
		}
		else
		{
			// Resetting here lets the next non-null playerTakingTurn count as a new turn.
			this.inTurn = false;
			this.tutorialTextObject.SetActive(false);
		}
	}
}
