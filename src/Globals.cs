/*
 * Holds game-wide state that survives scene loads, and keeps a stack of scene root objects loaded
 * additively on top of one another. Awake keeps only the first object tagged "Global" alive,
 * spawns a persistent GlobalData object and seeds dummy player data. Start then caches components
 * from GlobalData, which ActivateScene and DeactivateScene rely on. ActivateScene hides the top of
 * the stack and pushes the named scene root. DeactivateScene pops that root, runs follow-up
 * transitions for battles, hacking, driving and cutscenes, and shows the new top. LateUpdate
 * advances the shared input state, finishes the deferred menu activation after a map screenshot,
 * and switches between the black and main cameras over successive frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Rewired.Integration.UnityUI;

public class Globals : MonoBehaviour
{
	/// <summary>
	/// Instantiated once by the surviving instance in Awake as the persistent GlobalData object
	/// that SetData later finds by name.
	/// </summary>
	public GameObject globalDataPrefab;
	
	// this is set to true for the prefab object, so that when he is cloned in subsequent scenes, duplicates can be destroyed
	[HideInInspector]
	public bool chosenOne;

	/// <summary>
	/// Read by ActivateScene: on Story, entering Battle is resolved at once as a kill.
	/// </summary>
	[HideInInspector]
	public Difficulty difficulty;

	[HideInInspector]
	public int currentMission;

	[HideInInspector]
	public int lastCompletedMission = 0;

	// player 
	[HideInInspector]
	public int playerStartSpawnId;
	[HideInInspector]
	public Vector3 playerCurrentAngle;
	[HideInInspector]
	public Vector3 playerCurrentPosition;
	[HideInInspector]
	public bool movePlayerToCurrentPosition = false;
	[HideInInspector]
	public List<PlayerCharacter> playerCharacters = new List<PlayerCharacter> ();
	[HideInInspector]
	public SharedPlayerInfo sharedPlayerInfo = new SharedPlayerInfo ();

	[HideInInspector]
	public string cutsceneEnemyRanInto;
	/// <summary>
	/// Map enemy that started the current battle; DeactivateScene either destroys it or adds
	/// PlayerRanFrom to it, depending on sceneMessage, and then clears it.
	/// </summary>
	public GameObject enemyRanInto;
	
	[HideInInspector]
	public string currentMap;


	[HideInInspector]
	public bool isBattleTutorialScene;

	[HideInInspector]
	public bool isBattleTutorial;

	[HideInInspector]
	public bool isBattleTutorialAlly;

	[HideInInspector]
	public bool isBattleTutorialEnemy;


	/// <summary>
	/// Gains the enemy's enemyId each time a Battle root is popped while sceneMessage is "battle -
	/// enemy killed".
	/// </summary>
	[HideInInspector]
	public List<int> enemyIdsKilled;

	[HideInInspector]
	public List<string> enemyTypesKilled;

	[HideInInspector]
	public List<int> treasureIdsOpened;

	[HideInInspector]
	public List<int> switchIdsOn;

	[HideInInspector]
	public List<int> doorIdsOpened;

	[HideInInspector]
	public List<int> doorIdsWrongSwitchOrder;

	/// <summary>
	/// Checked with Contains by map-change components such as ChangeMapAfterCutscene; the list
	/// keeps duplicate entries.
	/// </summary>
	[HideInInspector]
	public List<string> cutscenesPlayed;

	[HideInInspector]
	public List<int> completedMissions;


	// stores results from a battle, driving mine puzzle, etc.
	// this message can be compared to when transitioning between scenes
	[HideInInspector]
	public string sceneMessage;
	private AutomaticTransitions automaticTransitions;
	
	// scene name (stored after load)
	[HideInInspector]
	public string currentSceneName;
	
	// portals
	[HideInInspector]
	public List<string> shopOptionsAvailable = new List<string>();
	
	[HideInInspector]
	public List<string> portalAbilitiesAvailable = new List<string> ();

	[HideInInspector]
	public List<string> alreadyMadeChoices = new List<string>();

	[HideInInspector]
	public int battlesUntilPortalAvailable;


	/// <summary>
	/// Set to true every time ActivateScene shows a scene through the normal path.
	/// </summary>
	[HideInInspector]
	public bool doSceneInitialization;

	
	[HideInInspector]
	public bool continuousBattleMusic;
	
	[HideInInspector]
	public bool ammoLowTutorialPlayed;
	
	[HideInInspector]
	public bool ammoOutTutorialPlayed;
	
	[HideInInspector]
	public bool healingTutorialPlayed;
	
	[HideInInspector]
	public bool deathTutorialPlayed;

	
	/// <summary>
	/// True from the Menu screenshot request in ActivateScene until the LateUpdate pass that
	/// finishes showing the menu, so a second request can't start in between.
	/// </summary>
	[HideInInspector]
	private bool gettingMapScreenshot;

	/// <summary>
	/// Menu root kept inactive while the screenshot is taken; LateUpdate reactivates it and passes
	/// it back to ActivateScene.
	/// </summary>
	[HideInInspector]
	private GameObject sceneOnHold;

	[HideInInspector]
	public Sprite mapScreenshot;

	
	/// <summary>
	/// One-shot: the next LateUpdate enables the black camera, hides the MapGUI and Canvas canvases
	/// once, then clears the flag.
	/// </summary>
	[HideInInspector]
	public bool isBlackScreenUntilNextScene;
	
	[HideInInspector]
	public HackableDoor doorBeingHacked;
	
	
	// Stack for loading/unloading scenes
	private Stack<GameObject> sceneObjects = new Stack<GameObject> ();
	

	private RewiredStandaloneInputModule rewiredInput;

	private MusicSFXManager musicSfxManager;


	/// <summary>
	/// isBlackScreen asks the next LateUpdate that finds MapGUI to switch to the black camera, and
	/// that pass sets clearBlackScreen so the following pass switches back, giving one black frame.
	/// </summary>
	private bool isBlackScreen;
	private bool clearBlackScreen;


	/// <summary>
	/// Set by InsertDummyScene and consumed by the next ActivateScene call.
	/// </summary>
	private bool isLoadingDummyMapScene;

	private GameObject globalData;
	
	/// <summary>
	/// Set in LoadDummyPlayerData during Awake, so that Start adds items once GlobalData's
	/// ItemFactory has been found.
	/// </summary>
	private bool isLoadingDummyData;


	/// <summary>
	/// Polled in LateUpdate; assetRequestDone makes sure the bundle's sprites are copied into
	/// backgroundTextures only once.
	/// </summary>
	private AssetBundleCreateRequest assetRequest;
	private bool assetRequestDone;
	
	private List<Sprite> backgroundTextures = new List<Sprite> ();
	
	private AssetBundleRequest bundleRequest;
	private Texture2D[] resourcesArray;


	/// <summary>
	/// Runs in every copy brought in by a scene load; each copy resets its own lists before
	/// deciding whether it is the survivor.
	/// </summary>
	void Awake ()
	{
		// clear "lingering" variables
		enemyRanInto = null;


		cutscenesPlayed = new List<string>();

		enemyIdsKilled = new List<int> ();

		treasureIdsOpened = new List<int>();

		sharedPlayerInfo = new SharedPlayerInfo();

		
		// battle tutorial
		isBattleTutorial = false;
		isBattleTutorialAlly = false;
		isBattleTutorialEnemy = false;
		
		// Marked as already played so these tutorials stay off until ResetAllTutorials clears
		// them.
		ammoLowTutorialPlayed = true;
		ammoOutTutorialPlayed = true;
		
		continuousBattleMusic = false;
		
		isBattleTutorialScene = false;
		
		isLoadingDummyMapScene = false;
		currentSceneName = string.Empty;

		// only the first global object to be created will stick around
		GameObject[] globals = GameObject.FindGameObjectsWithTag ("Global");
		// A single tagged object means this is the first copy. A later scene load that brings in
		// another copy finds two, and every copy whose chosenOne is false is destroyed.
		if (globals.Length == 1) {
			// the one that sticks around between scenes
			DontDestroyOnLoad (gameObject);
			chosenOne = true;
			
			// Objects on this layer stop colliding with each other, and the setting stays in
			// effect for the rest of the run.
			Physics2D.IgnoreLayerCollision (9, 9);
			
			// other game objects
			GetComponent<EventSystem> ().enabled = true;
			GameObject go = Instantiate (this.globalDataPrefab);
			// SetData finds this object by this exact name, so renaming it breaks every cached
			// lookup.
			go.name = "GlobalData";
			DontDestroyOnLoad (go);
				
			// The survivor starts flagged as the battle tutorial scene; LoadDummyPlayerData sets
			// the flag back to false when it runs.
			isBattleTutorialScene = true;
			
			if (playerCharacters.Count == 0) {
				LoadDummyPlayerData ();
			}

		}
		else
		{
			// duplicates that aren't the original are destroyed
			foreach (GameObject g in globals)
			{
				// chosenOne is set only on the survivor, so this destroys the new copies,
				// including the one running this Awake.
				if (!g.GetComponent<Globals>().chosenOne)
				{
					Destroy (g);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Caches lookups that need GlobalData to exist. ActivateScene calls it again whenever
	/// globalData is still null.
	/// </summary>
	void SetData ()
	{
		globalData = GameObject.Find ("GlobalData");
		rewiredInput = GetComponent<RewiredStandaloneInputModule> ();
		automaticTransitions = globalData.GetComponent<AutomaticTransitions> ();
		musicSfxManager = globalData.GetComponent<MusicSFXManager> ();
	}
		
	void Start ()
	{	
		SetData ();
		// Item setup needs the ItemFactory on GlobalData, which SetData has just located, so it
		// waits until Start rather than running in Awake.
		if (isLoadingDummyData)
		{
			LoadDummyItemsData ();
		}
	}
	
	/// <summary>
	/// Pops the top scene through DeactivateScene, with all its transition side effects, then
	/// additively loads currentSceneName, the name last passed to LoadScene.
	/// </summary>
	public void ReloadCurrentScene ()
	{
		DeactivateScene();
		Application.LoadLevelAdditive (currentSceneName);
	}
	
	/// <summary>
	/// Additively loads the blank scene and flags the next ActivateScene call to place that scene's
	/// Map object beneath the current top instead of showing it.
	/// </summary>
	public void InsertDummyScene ()
	{
		Application.LoadLevelAdditive ("blank");
		isLoadingDummyMapScene = true;
	}
	
	public void ActivateScene (string sceneGameObjectName)
	{
		if (globalData == null)
		{
			SetData ();
		}
		
		// Pops the top, pushes the blank scene's Map (now inactive and renamed) under it, then
		// pushes the top back; nothing else in this method runs for that call.
		if (isLoadingDummyMapScene)
		{
			GameObject poppedScene = sceneObjects.Pop ();// title scene
			GameObject dummy = GameObject.Find ("Map");
			dummy.SetActive (false);
			// Renamed so DeactivateScene's name checks, such as the choice of map music, don't
			// treat this placeholder as a map.
			dummy.name = "Dummy";
			sceneObjects.Push (dummy);
			sceneObjects.Push (poppedScene);
			
			isLoadingDummyMapScene = false;
			return;
		}

		musicSfxManager.StopScrollingText ();
		
		musicSfxManager.StopLoopingSound ();
		
		// take a screenshot of the map to use later in the menu
		if (sceneGameObjectName == "Menu" &&
		    !gettingMapScreenshot &&
		    sceneObjects.Count > 0)
		{
			GameObject
			.FindGameObjectWithTag ("MainCamera")
			.GetComponent <GetScreenshot>()
			.getMapScreenshot = true;
			gettingMapScreenshot = true;
			
			// GameObject.Find only returns active objects, so the Menu root must still be active
			// when this runs.
			sceneOnHold = GameObject.Find (sceneGameObjectName);
			sceneOnHold.SetActive (false);
		}
		else
		{
			// hide the previous scene
			if (sceneObjects.Count > 0)
			{
				// A null top means its root was destroyed without going through DeactivateScene;
				// that entry is dropped instead of hidden.
				GameObject previousScene = sceneObjects.Peek ();
				
				if (previousScene == null)
				{
					sceneObjects.Pop ();
				}
				else
				{
					previousScene.SetActive (false);
				}
			}
			
			// show the current scene
			GameObject scene = GameObject.Find (sceneGameObjectName);
			// This root becomes the top that PauseScene and DeactivateScene act on next.
			sceneObjects.Push (scene);
			
			// battle character creation
			if (sceneGameObjectName == "characterCreation")
			{
				musicSfxManager.PlaySceneMusic (sceneGameObjectName);
			}
			
			if (sceneGameObjectName == "Map" ||
			    sceneGameObjectName == "Title")
			{
				// Map and Title pick their music by the loaded level's name, not by the root's
				// name.
				musicSfxManager.PlaySceneMusic (Application.loadedLevelName);
				
				// Moves the player to the saved position once, then clears the request.
				if (movePlayerToCurrentPosition)
				{
					scene.transform.FindChild ("Player").transform.position = playerCurrentPosition;
					movePlayerToCurrentPosition = false;
				}
			}
			
			doSceneInitialization = true;
			
			// On Story difficulty the battle is skipped: the result is forced to a kill and the
			// Battle root is popped at once, so DeactivateScene destroys the map enemy and runs
			// the after-battle transition.
			if (difficulty == Difficulty.Story &&
			    sceneGameObjectName == "Battle")
			{
				sceneMessage = "battle - enemy killed";
				DeactivateScene ();
			}

			// Every Map activation records the map name and the player's position and angle and
			// then writes the autosave, so returning to the map from a battle also autosaves.
			if (sceneGameObjectName == "Map")
			{
				currentMap = Application.loadedLevelName;
				
				// used to determine where player goes after an erase save
				GameObject player = GameObject.Find ("Player");
				if (player != null)
				{
					playerCurrentPosition = player.transform.position;
					playerCurrentAngle = player.transform.localEulerAngles;
				}

				globalData.GetComponent <SaveLoadManager> ().Save ("saves\\Autosave.txt");
			}
		}
	}

	/// <summary>
	/// Hides the top scene without popping it, after saving the player's position and angle; the
	/// stack itself doesn't change.
	/// </summary>
	public void PauseScene ()
	{
		musicSfxManager.StopScrollingText ();

		if (sceneObjects.Count > 0)
		{
			GameObject currentScene = sceneObjects.Peek ();
			// we want to get the player's position right now
			if (currentScene.transform != null)
			{
				Transform playerTransform = currentScene.transform.FindChild ("Player");
				if (playerTransform != null)
				{					
					playerCurrentPosition = playerTransform.position;
					playerCurrentAngle = playerTransform.localEulerAngles;
				}
			}

			currentScene.SetActive (false);

		}

	}
	
	// hide the current scene, show the previous one
	// this is necessary if some things across scenes change, for example the gui should go away when a battle starts
	public void DeactivateScene (bool isCutsceneReplay = false)
	{
		musicSfxManager.StopScrollingText ();
		
		musicSfxManager.StopLoopingSound ();
		
		// With an empty stack only the two sound stops above take effect.
		if (sceneObjects.Count == 0)
		{
			return;
		}
		
		GameObject poppedScene = sceneObjects.Pop ();

		GameObject sceneToShow = null;
		if (sceneObjects.Count > 0)
		{
			sceneToShow = sceneObjects.Peek ();
		}
		
		// Closing anything other than the menu triggers the one-frame black screen in LateUpdate.
		if (poppedScene.name != "Menu")
		{
			isBlackScreen = true;
		}
		if ((poppedScene.name == "Battle") && (enemyRanInto != null))
		{
			if (sceneMessage == "battle - enemy killed")
			{
				Destroy (enemyRanInto);
				// Destroy takes effect at the end of the frame, so reading enemyId from the enemy
				// here still works.
				int enemyId = enemyRanInto.GetComponent <MapEnemy> ().enemyId;
				enemyIdsKilled.Add (enemyId);
			}
			if (sceneMessage == "battle - ran from battle")
			{
				// Fleeing leaves the map enemy in place and tags it with PlayerRanFrom.
				enemyRanInto.AddComponent<PlayerRanFrom> ();
			}
		}
		
		// get the enemy id, for comparison with a random encounter id
		string scriptEnemyRanInto = string.Empty;
		// Both ids stay empty when the popped root has no such manager, and the transition calls
		// then receive the empty string.
		BattleManager battleManager = poppedScene.transform.GetComponentInChildren <BattleManager>();
		if (battleManager != null)
		{	
			scriptEnemyRanInto = battleManager.enemyRanInto;
		}
		
		// for getting cutscene ID
		string scriptCutsceneId = string.Empty;
		CutsceneManager cutsceneManager = poppedScene.transform.GetComponentInChildren <CutsceneManager>();
		if (cutsceneManager != null)
		{
			scriptCutsceneId = cutsceneManager._cutsceneId;
		}
		
		if (poppedScene.name == "Hacking" &&
		    sceneMessage == "Hack Success" &&
		    doorBeingHacked != null)
		{
			doorBeingHacked.OpenDoor (false);
		}

		if (poppedScene.name == "Driving")
		{
			automaticTransitions.TransitionAfterDriving (currentSceneName);
		}

		// enemyRanInto and cutsceneEnemyRanInto are cleared after every Battle pop, whatever the
		// result.
		if (poppedScene.name == "Battle")
		{
			automaticTransitions.TransitionAfterBattle (scriptEnemyRanInto);
			enemyRanInto = null;
			cutsceneEnemyRanInto = null;
		}
		
		// A cutscene replay pops without running the story transition for that cutscene.
		if (poppedScene.name == "Cutscene" && !isCutsceneReplay)
		{
			automaticTransitions.TransitionAfterCutscene (scriptCutsceneId);
		}
		
		// The scene being returned to plays level music if it is the Map, otherwise music chosen
		// by its root's name.
		if (sceneToShow != null)
		{
			// some things that want the map music
			if (sceneToShow.name == "Map")
			{
				musicSfxManager.PlaySceneMusic (Application.loadedLevelName);
			}
		    else
			{
				musicSfxManager.PlaySceneMusic (sceneToShow.name);
			}
		}

		// The popped root is hidden before the one below is shown, then destroyed, so each root
		// leaves the stack and the scene together.
		poppedScene.SetActive (false);
		
		if (sceneToShow != null)
		{
			sceneToShow.SetActive (true);
		}

		Destroy (poppedScene);
	}
	
	// used to freeze player and enemy positions
	// for scripted conversations, etc. where the player shouldn't move
	// enemies are frozen because they're currently dumb and their movement is too automatic
	public void StopMovementInCurrentScene ()
	{
		// FindObjectsOfType only returns active objects, so components under roots hidden lower in
		// the stack are left alone.
		PlayerMovement[] playerMovements = FindObjectsOfType <PlayerMovement> ();
		foreach (PlayerMovement pm in playerMovements)
		{
			pm.enabled = false;
		}
		
		MapEnemy[] mapEnemies = FindObjectsOfType <MapEnemy> ();
		foreach (MapEnemy me in mapEnemies)
		{
			me.enabled = false;
		}
		
		SpriteAnimation[] sas = FindObjectsOfType <SpriteAnimation> ();
		foreach (SpriteAnimation sa in sas)
		{
			sa.enabled = false;
		}
	}
	
	public void ResumeMovementInCurrentScene ()
	{
		// Enables every active PlayerMovement, MapEnemy and SpriteAnimation, including any that
		// were already disabled before StopMovementInCurrentScene ran.
		PlayerMovement[] playerMovements = FindObjectsOfType <PlayerMovement> ();
		foreach (PlayerMovement pm in playerMovements)
		{
			pm.enabled = true;
		}
		
		MapEnemy[] mapEnemies = FindObjectsOfType <MapEnemy> ();
		foreach (MapEnemy me in mapEnemies)
		{
			me.enabled = true;
		}
		
		SpriteAnimation[] sas = FindObjectsOfType <SpriteAnimation> ();
		foreach (SpriteAnimation sa in sas)
		{
			sa.enabled = true;
		}
	}
	
	/// <summary>
	/// InputKeys runs here, after every Update, so the press flags it computes are what the next
	/// frame's Update calls read.
	/// </summary>
	public void LateUpdate ()
	{
		// For Rewired
		InputKeys.LateUpdate ();
		
		// Waits until GetScreenshot has cleared its request, then shows the held menu and gives
		// its Map Screenshot image the sprite stored in mapScreenshot.
		if (gettingMapScreenshot && !GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <GetScreenshot>().getMapScreenshot)
		{
			sceneOnHold.SetActive (true);
			ActivateScene (sceneOnHold.name);
						
			GameObject.Find ("Map Screenshot").GetComponent <Image>().sprite = this.mapScreenshot;
			gettingMapScreenshot = false;

		}

		// Checked before the isBlackScreen block, so a black screen set in this frame's pass stays
		// up for one full frame and is cleared on the next pass.
		if (clearBlackScreen && GameObject.Find ("MapGUI") != null)
		{
			GameObject.Find ("Black Camera").GetComponent <Camera>().enabled = false;
			GameObject.Find ("Main Camera").GetComponent <Camera>().enabled = true;
			GameObject.Find ("MapGUI").GetComponent <Canvas>().enabled = true;
			
			clearBlackScreen = false;
		}
		
		if (isBlackScreen && GameObject.Find ("MapGUI") != null)
		{
			GameObject.Find ("Black Camera").GetComponent <Camera>().enabled = true;
			GameObject.Find ("Main Camera").GetComponent <Camera>().enabled = false;
			GameObject.Find ("MapGUI").GetComponent <Canvas>().enabled = false;

			isBlackScreen = false;
			clearBlackScreen = true;
		}
		
		// Unlike the one-frame black screen, this branch does not wait for MapGUI and checks each
		// object before using it.
		if (isBlackScreenUntilNextScene)
		{
			GameObject blackCamera = GameObject.Find ("Black Camera");
			if (blackCamera != null)
			{
				blackCamera.GetComponent <Camera>().enabled = true;
				GameObject.Find ("Main Camera").GetComponent <Camera>().enabled = false;
			}
			
			GameObject mapGUI = GameObject.Find ("MapGUI");
			if (mapGUI != null)
			{
				mapGUI.GetComponent <Canvas>().enabled = false;
			}
			
			GameObject canvas = GameObject.Find ("Canvas");
			if (canvas != null)
			{
				canvas.GetComponent <Canvas>().enabled = false;
			}
			
			isBlackScreenUntilNextScene = false;
		}
		
		
		// assetRequestDone stops the sprites from being copied again on later frames after isDone
		// turns true.
		if ((assetRequest != null) && !assetRequestDone && assetRequest.isDone)
		{
			assetRequestDone = true;
			
			Sprite[] sprites = assetRequest.assetBundle.LoadAllAssets<Sprite> ();
			foreach (Sprite s in sprites)
			{
				backgroundTextures.Add (Instantiate (s));
			}
		}
		
		if ((bundleRequest != null) && bundleRequest.isDone && (backgroundTextures != null))
		{	
		}
	}

	//this is a debug function just for easily loading the driving scene
	// (since we may not know which mission we're going to next, it's easier to just call this method if we want the game to decide for us)
	public void LoadScene (string scene)
	{
		// Stores the name for ReloadCurrentScene and for the after-driving transition in
		// DeactivateScene. The load is not additive, so only objects marked DontDestroyOnLoad,
		// such as this one and GlobalData, survive it.
		currentSceneName = scene;
		Application.LoadLevel (scene);
	}


	/// <summary>
	/// Missions 1 to 4 each load a driving scene; any other number only sets currentMission and
	/// loads nothing.
	/// </summary>
	public void StartMission (int mission)
	{
		currentMission = mission;
		
		if (mission == 1)
		{
			LoadScene ("driving mission intro");
		}
		
		if (mission == 2)
		{
			LoadScene ("driving mission 2");
		}
		
		if (mission == 3)
		{
			LoadScene ("driving mission 3");
		}
		
		if (mission == 4)
		{
			LoadScene ("driving mission 4");
		}
	}

	/// <summary>
	/// Requests the one-frame black screen handled in LateUpdate.
	/// </summary>
	public void SetBlackScreenForTick ()
	{
		isBlackScreen = true;
	}

	// this is used after chasing someone (because I should have tutorials for opening treasure and going through doors in that as well)
	public void ResetAllTutorials ()
	{
		// Turns the battle tutorial flags on and marks the ammo tutorials unplayed; the healing
		// and death tutorial flags are left as they are.
		isBattleTutorial = true;
		isBattleTutorialAlly = true;
		isBattleTutorialEnemy = true;
		
		ammoLowTutorialPlayed = false;
		ammoOutTutorialPlayed = false;
	}


	/// <summary>
	/// Later steps overwrite earlier ones. The final state has no completed missions,
	/// currentMission 1, lastCompletedMission 0, two cutscenes played, all battle tutorial flags
	/// off, and the characters, credits, bounties, shop options, portal abilities and enemy kills
	/// set up along the way.
	/// </summary>
	private void LoadDummyPlayerData ()
	{
		isLoadingDummyData = true;
		
		difficulty = Difficulty.Normal;
		
		currentMission = 1;
		lastCompletedMission = 0;
		
		// the default object has no money, 
		SharedPlayerInfo sharedInfo = new SharedPlayerInfo ();
		
		// Gives the test party 56 credits.
		sharedInfo._credits._amount = 56;
		
		//reserve a space for the dummy bounty
		sharedInfo._bounties.Add ( BountyFactory.GetBounty (14) );
		// All four characters are built with this one SharedPlayerInfo instance, so credits, items
		// and bounties are pooled across the party.
		sharedPlayerInfo = sharedInfo;
		
		cutscenesPlayed.Add ("intro");
		
		
		playerCharacters.Clear ();
		
		PlayerClass playerClass = PlayerClass.Cyborg;
		PlayerCharacter player1 = new PlayerCharacter ("Zaine", playerClass, PlayerAttributesFactory.GetInitialAttributes (playerClass, string.Empty), sharedInfo );
		playerCharacters.Add (player1);
		
		playerClass = PlayerClass.Mech;
		PlayerCharacter player2 = new PlayerCharacter ("Asher", playerClass, PlayerAttributesFactory.GetInitialAttributes (playerClass, string.Empty), sharedInfo );
		playerCharacters.Add (player2);
		
		playerClass = PlayerClass.Cyborg;
		PlayerCharacter player3 = new PlayerCharacter ("Adara", playerClass, PlayerAttributesFactory.GetInitialAttributes (playerClass, string.Empty), sharedInfo );
		playerCharacters.Add (player3);
		
		playerClass = PlayerClass.Cyborg;
		PlayerCharacter player4 = new PlayerCharacter ("Kailyn", playerClass, PlayerAttributesFactory.GetInitialAttributes (playerClass, string.Empty), sharedInfo );
		playerCharacters.Add (player4);
		
		
		foreach (PlayerCharacter pc in playerCharacters)
		{
			pc._sharedInfo = sharedPlayerInfo;
		}
		
		// add portal upgrades
		shopOptionsAvailable.Clear ();
		
		// -- shops
		shopOptionsAvailable.Add ("Fireproof Gloves");
		shopOptionsAvailable.Add ("Fireproof Vest");
		shopOptionsAvailable.Add ("Fireproof Pants");
		
		shopOptionsAvailable.Add ("Power Harness");
		shopOptionsAvailable.Add ("Power Suit");
		shopOptionsAvailable.Add ("Power Boots");
		
		shopOptionsAvailable.Add ("Reinforced Arm Plate");
		shopOptionsAvailable.Add ("Reinforced Chest Plate");
		shopOptionsAvailable.Add ("Reinforced Leg Plate");
		
		shopOptionsAvailable.Add ("Repulsor Arms");
		shopOptionsAvailable.Add ("Repulsor Body");
		shopOptionsAvailable.Add ("Repulsor Legs");
		
		shopOptionsAvailable.Add ("Heavy Laser");
		shopOptionsAvailable.Add ("Rifle");
		shopOptionsAvailable.Add ("Laser");
		shopOptionsAvailable.Add ("Venom Grenade");
		shopOptionsAvailable.Add ("Cannon");
		
		shopOptionsAvailable.Add ("Small Medkit");
		shopOptionsAvailable.Add ("Igniter");
		shopOptionsAvailable.Add ("Explosive Rounds");
		shopOptionsAvailable.Add ("Goo Bomb");
		shopOptionsAvailable.Add ("Piercing Round");
		shopOptionsAvailable.Add ("Thermal Fuel");
		shopOptionsAvailable.Add ("Heat Sink");
		shopOptionsAvailable.Add ("Shield Wall");
		
		for (int i = 0; i < 30; i++)
		{
			shopOptionsAvailable.Add ("Gas Mask");
		}

		
		// -- portal abilities
		portalAbilitiesAvailable.Add ("Barrage");
		portalAbilitiesAvailable.Add ("Full Aegis");
		
		
		cutscenesPlayed.Add ("meeting Kenton");
		
		for (int i = 0; i < 50; i++)
		{
			cutscenesPlayed.Add ("Goliath Activated");
		}
		
		for (int i = 0; i < 70; i++)
		{
			enemyTypesKilled.Add ("Snake");
		}
		
		// missions completed
		completedMissions.Add (1);
		completedMissions.Add (2);
		completedMissions.Add (3);

		
		// Mission 0
		completedMissions.Clear ();
		lastCompletedMission = 0;
		currentMission = 1;
		
		cutscenesPlayed.Clear ();
		cutscenesPlayed.Add ("intro mission debriefing");
		cutscenesPlayed.Add ("data-dream - drowning");
		
		playerStartSpawnId = 9999;
		
		isBattleTutorial = false;
		isBattleTutorialScene = false;
		isBattleTutorialEnemy = false;
		isBattleTutorialAlly = false;
	}
	
	
	private void PreLoadBackgroundsForMission ()
	{
		if (!chosenOne)
		{
			return;
		}
	}
	
	
	
	/// <summary>
	/// Expects LoadDummyPlayerData to have created at least four characters, because slots 0 to 3
	/// are indexed directly. It runs from Start, after SetData has found the ItemFactory on
	/// GlobalData.
	/// </summary>
	private void LoadDummyItemsData ()
	{
		ItemFactory itemFactory = globalData.GetComponent <ItemFactory> ();
		
		PlayerCharacter player = playerCharacters [0];
		// Each cast expects ItemFactory to return a Weapon or a Utility for the given name.
		player._weapon1 = (Weapon) itemFactory.GetItem ("Heavy Laser");
		player._weapon1._ammoRemaining = 9;
		
		player._weapon2 = (Weapon) itemFactory.GetItem ("Rifle");

		
		player = playerCharacters [1];
		player._weapon1 = (Weapon) itemFactory.GetItem ("Rocket Launcher");
		
		player = playerCharacters [2];
		player._attributes.speed = 20;
		player._weapon1 = (Weapon) itemFactory.GetItem ("Debug Cannon");
		player._weapon2 = (Weapon) itemFactory.GetItem ("Railgun");
		player._utility1 = (Utility) itemFactory.GetItem ("Piercing Round");
		
		player = playerCharacters [3];
		player._weapon1 = (Weapon) itemFactory.GetItem ("Rifle");
		
		player._utility1 = (Utility) itemFactory.GetItem ("Medkit");
		player._utility2 = (Utility) itemFactory.GetItem ("Piercing Round");

		foreach (string op in shopOptionsAvailable)
		{
			if (op == "Rifle")
			{
				continue;
			}
		}
		
		// Adds fifty GetItem results for the same name to the shared inventory.
		for (int i = 0; i < 50; i++)
		{
			sharedPlayerInfo._items.Add (itemFactory.GetItem ("Medkit"));
		}
		
		sharedPlayerInfo._items.Add (itemFactory.GetItem ("Rifle"));
		sharedPlayerInfo._items.Add (itemFactory.GetItem ("Laser"));
		sharedPlayerInfo._items.Add (itemFactory.GetItem ("Heavy Laser"));
		
		// extra bounties
		for (int i = 0; i < 30; i++)
		{
			sharedPlayerInfo._bounties.Add ( BountyFactory.GetBounty (5) );
		}
		
		PreLoadBackgroundsForMission ();
	}
}
