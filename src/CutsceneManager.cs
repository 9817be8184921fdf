/*
 * Plays a cutscene on an additively loaded map. Init fetches the cutscene definition and starts
 * loading its map. SceneLoaded then turns that map into a stage: it strips gameplay objects,
 * places the camera, and indexes objects by cutscene object id and spawn points by spawn id.
 * Update then steps through the parts one at a time, applying each part's actions through those
 * two id tables, which spawning and destroying keep current across parts. A part ends when its
 * timer runs out with no text showing, or when its text has finished scrolling and the player
 * presses accept or clicks. After the last part, EndCutscene records the cutscene and tears the
 * scene down.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Rewired;
using UnityEngine.EventSystems;

public class CutsceneManager : MonoBehaviour {

	[HideInInspector]
	public string _cutsceneId;
	private Cutscene cutsceneData;

	private CutsceneText currentText;
	private CutsceneFreeText currentFreeText;

	[HideInInspector]
	public bool isPaused;

	private Transform pauseButton;
	private Transform skipButton;

	public GameObject cutsceneTextPrefab;
	public GameObject cutsceneCharacterPrafab;
	public GameObject cutsceneFreeTextPrefab;
	public GameObject screenShakePrefab;
	public GameObject fadeOutMapPrefab;

	private bool isLoaded;
	/// <summary>
	/// Cutscene object id to object. SceneLoaded fills it from the map, spawn data adds to it and
	/// destroy data removes from it. When an id is duplicated in the map, the first object found
	/// keeps it.
	/// </summary>
	private Dictionary<int, GameObject> objectsInCutscene = new Dictionary<int, GameObject>();
	/// <summary>
	/// Spawn id to spawn point object, built once in SceneLoaded; the first spawn found keeps a
	/// duplicated id.
	/// </summary>
	private Dictionary<int, GameObject> spawnsInCutscene = new Dictionary<int, GameObject>();

	/// <summary>
	/// Together with the negative timer, -1 makes the first Update after SceneLoaded advance to
	/// part 0.
	/// </summary>
	private int currentPartIndex = -1;
	/// <summary>
	/// Counts down by frame time; the timed path may end the part once it is below zero.
	/// </summary>
	private float timeRemainingForPart = -1;
	private bool isReplay;

	private Globals globals;
	private GameObject globalData;
	private MusicSFXManager musicSfxManager;
	[HideInInspector]
	public bool isText;

	private GameObject cutsceneObject;
	
	private EventSystem eventSystem;
	/// <summary>
	/// Looks up the cutscene definition and starts an additive load of its map. SceneLoaded relies
	/// on that map's root object being named "Map".
	/// </summary>
	public void Init (string cutsceneId, bool isCutsceneReplay) {
		globalData = GameObject.Find ("GlobalData");
		CutsceneFactory factory = globalData.GetComponent<CutsceneFactory> ();
		cutsceneData = factory.GetCutscene (cutsceneId);
		_cutsceneId = cutsceneId;
		musicSfxManager = globalData.GetComponent<MusicSFXManager> ();
		globals = GameObject.Find ("Globals").GetComponent<Globals> ();
		globals.doSceneInitialization = false;
		eventSystem = globals.GetComponent<EventSystem>();
		isReplay = isCutsceneReplay;
		Application.LoadLevelAdditive (cutsceneData.map);
		isText = false;
	}

	/// <summary>
	/// Does nothing until SceneLoaded has finished. Outside replays, the id is inserted at the
	/// front of globals.cutscenesPlayed, so the newest cutscene comes first. Destroying this object
	/// then stops Update.
	/// </summary>
	public void EndCutscene () {
		if (!isLoaded) {
			return;
		}
		if (!isReplay) {
			globals.cutscenesPlayed.Insert(0, _cutsceneId);
		}
		globals.DeactivateScene (isReplay);
		Destroy (this.gameObject);
	}

	/// <summary>
	/// While paused, Update here and in CutsceneMovement returns early, so the part timer, part
	/// changes and movement freeze.
	/// </summary>
	public void PauseCutscene() {
		isPaused = !isPaused;
	}

	/// <summary>
	/// The rename to "Cutscene" matters: CutsceneMovement searches for its targets under an object
	/// with that name.
	/// </summary>
	public void SceneLoaded () {
		globals.PauseScene ();
		cutsceneObject = GameObject.Find("Map");
		cutsceneObject.name = "Cutscene";
		cutsceneObject.SetActive(true);
		globals.ActivateScene("Cutscene");
		transform.SetParent(cutsceneObject.transform);
		GameObject.Find("Player Panel").SetActive (false);
		GameObject.Find ("Objective Panel").SetActive (false);
		GameObject cameraObject = GameObject.Find ("Main Camera");
		cameraObject.AddComponent<CameraMovement> ();

		// Gameplay pieces are removed: enemies and cutscene buttons as whole objects, but
		// transitions and player movement only as components.
		MapEnemy [] enemies = cutsceneObject.GetComponentsInChildren<MapEnemy> ();
		foreach (MapEnemy enemy in enemies) {
			Destroy (enemy.gameObject);
		}

		// NPC text index resets to 0, and NPCs that also carry a cutscene object id have
		// followPlayer turned off.
		ShowNpcText [] npcs = cutsceneObject.GetComponentsInChildren<ShowNpcText> ();
		foreach (ShowNpcText npc in npcs) {
			npc.npcTextNumber = 0;
			if (npc.GetComponent<CutsceneObjectId>() != null) {
				npc.followPlayer = false;
			}
		}

		CutsceneTransition [] cutsceneTransitions = cutsceneObject.GetComponentsInChildren<CutsceneTransition> ();
		foreach (CutsceneTransition cutsceneTransition in cutsceneTransitions) {
			Destroy (cutsceneTransition);
		}

		SceneTransition [] sceneTransitions = cutsceneObject.GetComponentsInChildren<SceneTransition> ();
		foreach (SceneTransition sceneTransition in sceneTransitions) {
			Destroy (sceneTransition);
		}

		// ChangeMapAfterCutscene components run their map change now, while the cutscene map is
		// being set up.
		ChangeMapAfterCutscene [] mapChanges = cutsceneObject.GetComponentsInChildren<ChangeMapAfterCutscene> ();
		foreach (ChangeMapAfterCutscene mapChange in mapChanges) {
			mapChange.ChangeMap();
		}

		CutsceneButton[] cutsceneButtons = cutsceneObject.GetComponentsInChildren<CutsceneButton>();
		foreach (CutsceneButton cb in cutsceneButtons) {
			Destroy(cb.gameObject);
		}

		PlayerMovement playerMovement = cutsceneObject.GetComponentInChildren<PlayerMovement> ();
		if (playerMovement != null) {
			// Outside replays, the player starts at its stored game position and angle. The
			// cameras take the player's x and y with z = -10, and the main camera is then clamped
			// to the map bounds.
			if (!isReplay) {
				playerMovement.gameObject.transform.position = globals.playerCurrentPosition;
				playerMovement.gameObject.transform.localEulerAngles = globals.playerCurrentAngle;
				Vector3 cameraPosition = globals.playerCurrentPosition;
				cameraPosition.z = - 10;
				cutsceneObject.GetComponentInChildren<Camera>().transform.position = cameraPosition;
				cameraObject.transform.position = new Vector3(cameraPosition.x, cameraPosition.y, -10);
				cameraObject.GetComponent<CameraMovement>().EnsureCameraInBounds();
			}
			Destroy (playerMovement);
		}

		CutsceneObjectId [] cutsceneObjects = cutsceneObject.GetComponentsInChildren<CutsceneObjectId>();
		foreach (CutsceneObjectId coId in cutsceneObjects) {
			if (objectsInCutscene.ContainsKey(coId.cutsceneObjectId)) {
				Debug.Log ("cutscene object id " + coId.cutsceneObjectId + " already exists in scene from object " + objectsInCutscene [coId.cutsceneObjectId].name + ", ignoring it");
			} else {
				objectsInCutscene.Add (coId.cutsceneObjectId, coId.gameObject);
			}
		}

		// destroy extraneous globals object
		GameObject extraneous = GameObject.Find ("Menu Button");
		if (extraneous != null) {
			Destroy(extraneous);
		}
		extraneous = GameObject.Find ("Interact Button");
		if (extraneous != null) {
			Destroy(extraneous);
		}
		extraneous = GameObject.Find ("Scene Text");
		if (extraneous != null) {
			Destroy(extraneous);
		}

		// Fade In is switched off and the skip and pause buttons are switched on; Update later
		// moves both buttons to the end of their sibling order.
		GameObject mapGUI = GameObject.Find ("MapGUI");
		if (mapGUI != null) {
			mapGUI.GetComponent<ListOfObjects> ().DeactivateByName("Fade In");
			skipButton =  mapGUI.GetComponent<ListOfObjects> ().allObjects.Find(x => x.name == "Skip Cutscene Button").transform;
			skipButton.gameObject.SetActive (true);
			pauseButton = mapGUI.GetComponent<ListOfObjects> ().allObjects.Find (x => x.name == "Pause Cutscene Button").transform;
			pauseButton.gameObject.SetActive(true);
		}

		CutsceneSpawn [] spawns = cutsceneObject.GetComponentsInChildren<CutsceneSpawn> ();
		foreach (CutsceneSpawn spawn in spawns) {
			if (spawnsInCutscene.ContainsKey(spawn.spawnId)) {
				Debug.Log ("cutscene spawn id " + spawn.spawnId + " duplicated in '" + spawn.name + "' and '" + spawnsInCutscene [spawn.spawnId].name + "'");
			} else {
				spawnsInCutscene.Add (spawn.spawnId, spawn.gameObject);
			}
		}

		// A replay does not use the game position: the player and camera move to the spawn point
		// named by replaySpawnId. If no spawn has that id, FirstOrDefault yields a pair with a
		// null value and nothing moves.
		if (isReplay) {
			GameObject replaySpawn = spawnsInCutscene.FirstOrDefault (x => x.Key == cutsceneData.replaySpawnId).Value;
			if (replaySpawn != null) {
				Vector3 replayPosition = replaySpawn.transform.position;
				cameraObject.transform.position = new Vector3 (replayPosition.x, replayPosition.y, -10);
				cameraObject.GetComponent<CameraMovement> ().EnsureCameraInBounds ();
				GameObject.Find ("Player").transform.position = replayPosition;
			}
		}

		// A zero camera position, or a camera size of 1 or less, keeps the current value. For
		// example, size 0 leaves the camera as it is, while size 5 sets orthographic size 5; each
		// change is followed by a bounds clamp.
		if (cutsceneData.cameraPosition != Vector3.zero) {
			cameraObject.transform.position = cutsceneData.cameraPosition;
			cameraObject.GetComponent<CameraMovement>().EnsureCameraInBounds();
		}

		if (cutsceneData.cameraSize > 1f) {
			cameraObject.GetComponent<Camera>().orthographicSize = cutsceneData.cameraSize;
			cameraObject.GetComponent<CameraMovement>().EnsureCameraInBounds();
		}

		// Puzzle doors, switches and cutscene doors are flagged as in a cutscene before any part
		// can toggle them.
		PuzzleDoor [] puzzles = cutsceneObject.GetComponentsInChildren<PuzzleDoor> ();
		foreach (PuzzleDoor puzzle in puzzles) {
			puzzle.isCutscene = true;
		}

		PuzzleSwitch [] switches = cutsceneObject.GetComponentsInChildren<PuzzleSwitch> ();
		foreach (PuzzleSwitch puzzleSwitch in switches) {
			puzzleSwitch.isCutscene = true;
		}

		CutsceneDoor [] doors = cutsceneObject.GetComponentsInChildren<CutsceneDoor> ();
		foreach (CutsceneDoor door in doors) {
			door.isCutscene = true;
		}

		if (!string.IsNullOrEmpty(cutsceneData.music)) {
			globalData.GetComponent<MusicSFXManager>().PlayMusic(cutsceneData.music);
		}

		// From here on, EndCutscene takes effect.
		isLoaded = true;

		// Each DisableIfOutOfView runs once now, after the camera has been placed.
		DisableIfOutOfView [] allDisableIfOutOfView = GameObject.FindObjectsOfType<DisableIfOutOfView> ();
		foreach (DisableIfOutOfView eachDisableIfOutOfView in allDisableIfOutOfView) {
			eachDisableIfOutOfView.RunUpdate ();
		}
	}

	/// <summary>
	/// Does nothing until SceneLoaded has set cutsceneObject, and halts entirely while paused.
	/// </summary>
	private void Update() {
		if (cutsceneObject == null) {
			return;
		}

		if (isPaused) {
			return;
		}

		// While a dialogue box is up, cancel or menu moves focus to the skip button. If an object
		// whose name contains "Button" already has focus, the press clears focus instead, so
		// repeated presses toggle between the two.
		if (currentText != null) {
			if (InputKeys.Cancel() || InputKeys.Menu()) {
				if (eventSystem.currentSelectedGameObject != null && (eventSystem.currentSelectedGameObject.name.Contains("Button"))) {
					eventSystem.SetSelectedGameObject(null);
				} else {
					eventSystem.SetSelectedGameObject(GameObject.Find("Skip Cutscene Button").transform.FindChild("Button").gameObject);
				}
			}
		}

		// A part ends in one of two ways. Either there is no dialogue box, no free text and the
		// timer is below zero; or a dialogue box has finished scrolling and the player presses
		// accept or left-clicks. A box or free text counts as gone only when its reference
		// compares equal to null, which for a Unity object includes after destruction.
		if ((currentText == null && currentFreeText == null && timeRemainingForPart < 0) || 
		    (currentText != null && currentText.scrollingTextDone && (InputKeys.Accept() || Input.GetMouseButtonDown(0)))) {
			currentText = null;
			currentFreeText = null;
			currentPartIndex++;
			isText = false;
			// Past the last part the cutscene ends; for example, part index 3 with 3 parts.
			if (cutsceneData.parts.Count <= currentPartIndex) {
				EndCutscene();
				return;
			}

			CutscenePart part = cutsceneData.parts[currentPartIndex];

			// For example, secondsLength 2 at 60 frames a second gives about 120 frames, including
			// the decrement at the bottom of this frame.
			timeRemainingForPart = part.secondsLength;

			// Leftovers from the previous part are cleared: movement components, dialogue boxes
			// and screen shakes. As a result, a movement lasts only for the part that starts it.
			CutsceneMovement [] cutsceneMovements = cutsceneObject.GetComponentsInChildren<CutsceneMovement>();
			foreach (CutsceneMovement cm in cutsceneMovements) {
				Destroy(cm);
			}

			CutsceneText [] cutsceneTexts = cutsceneObject.GetComponentsInChildren<CutsceneText>();
			foreach (CutsceneText ct in cutsceneTexts) {
				Destroy(ct.gameObject);
			}

			CameraShake [] screenShakes = cutsceneObject.GetComponentsInChildren<CameraShake>();
			foreach (CameraShake ss in screenShakes) {
				Destroy(ss.gameObject);
			}

			// Each destroy id must be in the table, or the indexer throws; removing it keeps later
			// parts from reaching the destroyed object.
			foreach (int destroy in part.destroyData) {
				Destroy(objectsInCutscene[destroy].gameObject);
				objectsInCutscene.Remove(destroy);
			}

			// A spawn whose object id is already in use is logged and skipped. New objects come
			// from the character prefab, taking the spawn's name, id and animation.
			foreach (CutsceneSpawnData spawnData in part.spawnData) {
				CutsceneSpawnData newSpawn = spawnData;
				if (objectsInCutscene.ContainsKey(newSpawn.cutsceneObjectId)) {
					Debug.Log ("cannot spawn cutscene object id " + newSpawn.cutsceneObjectId + ", name = " + newSpawn.name + ", already exists in scene, ignoring it");
				} else {
					GameObject newInstance = Instantiate(cutsceneCharacterPrafab) as GameObject;					
					if (!string.IsNullOrEmpty(newSpawn.name)) {
						newInstance.name = newSpawn.name;
					}
					newInstance.GetComponent<CutsceneObjectId>().cutsceneObjectId = newSpawn.cutsceneObjectId;
					newInstance.GetComponent<SpriteAnimation>().Load(newSpawn.animation);
					// The four named characters reload an animation named after the character plus
					// its class. For example, a spawn named Zaine whose player character has class
					// X loads "ZaineX", or "ZaineInitial" when globals.playerCharacters has no
					// Zaine.
					if (newSpawn.name == "Asher" || newSpawn.name == "Zaine" || newSpawn.name == "Adara" || newSpawn.name == "Kailyn") {
						PlayerCharacter pc = globals.playerCharacters.Find(x => x._name == newSpawn.name);
						string characterClass = "Initial";
						if (pc != null) {
							characterClass = pc._class.ToString();
						}
						newInstance.GetComponent<SpriteAnimation>().Load(newSpawn.name + characterClass);
					}

					// Spawn id 0 means the player's current position, with the animation paused;
					// any other id takes that spawn point's position.
					if (newSpawn.spawnId == 0) {
						newInstance.transform.position = globals.playerCurrentPosition;
						newInstance.GetComponent<SpriteAnimation>().PauseAnimation(true);
					} else {
						if (!spawnsInCutscene.ContainsKey(newSpawn.spawnId)) {
							Debug.Log ("CUTSCENE SPAWN ID NOT FOUND : " + newSpawn.spawnId);
						}
						newInstance.transform.position = spawnsInCutscene[newSpawn.spawnId].transform.position;
					}
					// Parenting under the stage and adding to the table let later parts, and
					// CutsceneMovement's lookups, find the new object.
					newInstance.transform.SetParent(cutsceneObject.transform);
					objectsInCutscene.Add(newSpawn.cutsceneObjectId, newInstance);
				}
			}

			// Every tracked object either starts the animation this part gives it, or has its
			// SpriteAnimation paused. Only the first matching entry is used, and a SpriteAnimation
			// is added if needed. Objects with no SpriteAnimation and no entry are left alone.
			foreach (KeyValuePair<int, GameObject> obj in objectsInCutscene) {

				SpriteAnimation lastSpriteAnimation = obj.Value.GetComponent<SpriteAnimation>();
				CutsceneAnimateData animateData = part.animateData.FirstOrDefault(x => x.attachToId == obj.Key);
				if (animateData != null) {
					if (lastSpriteAnimation == null) {
						lastSpriteAnimation = obj.Value.AddComponent<SpriteAnimation>();
					}
					lastSpriteAnimation.enabled = true;
					lastSpriteAnimation.Load(animateData.animation);
					lastSpriteAnimation.isLooping = animateData.isRepeating;
				} else {
					if (lastSpriteAnimation == null) {
						continue;
					}
					lastSpriteAnimation.PauseAnimation(true);
				}

			}

			// Movement, set-position, toggle and revert ids must be in the table, or the lookup
			// throws. Each movement adds a fresh CutsceneMovement, which the next part removes.
			foreach (CutsceneMovementData move in part.movementData) {
					GameObject objectMoving = objectsInCutscene[move.cutsceneObjectId];
					CutsceneMovement newCm = objectMoving.AddComponent<CutsceneMovement>();
					newCm.SetData(move);
			}

			foreach (CutsceneSetPositionData setPosition in part.setPositionData) {
				GameObject objectMoving = objectsInCutscene[setPosition.cutsceneObjectId];
				objectMoving.transform.position = setPosition.position;
			}
			
			// Speaker name: for ids above 1, the tracked object's name. Otherwise, or when the id
			// is not tracked, a fixed name for ids 1 to 5, else empty. For example, id 1 always
			// gives Asher, and an untracked id 7 gives an empty name.
			foreach (CutsceneTextData text in part.textData) {
				string name = string.Empty;
				if (text.attachToId > 1 && objectsInCutscene.ContainsKey(text.attachToId)) {
					name = objectsInCutscene[text.attachToId].name;
				}
				if (name == string.Empty) {
					if (text.attachToId == 1) name = "Asher";
					if (text.attachToId == 2) name = "Zaine";
					if (text.attachToId == 3) name = "Adara";
					if (text.attachToId == 4) name = "Kailyn";
					if (text.attachToId == 5) name = "Quade";
				}
				
				// With several text entries, a box is made for each, but only the last is held in
				// currentText and waited on.
				GameObject textObject = Instantiate(cutsceneTextPrefab) as GameObject;
				currentText = textObject.GetComponent<CutsceneText>();
				currentText.Init(text, name);
			}

			// Shake and fade happen only for values above zero. The shake is parented under the
			// stage so the next part's cleanup finds it.
			if (part.screenShakeIntensity > 0) {
				GameObject screenShakeObject = Instantiate(screenShakePrefab) as GameObject;
				CameraShake screenShake = screenShakeObject.GetComponent<CameraShake>();
				screenShake.intensity = part.screenShakeIntensity;
				screenShake.transform.SetParent(cutsceneObject.transform);
			}

			if (part.fadeToBlackTime > 0) {
				GameObject toBlackObject = Instantiate(fadeOutMapPrefab) as GameObject;
				FadeOutMap toBlack = toBlackObject.GetComponent<FadeOutMap>();
				toBlack.timeToFade = part.fadeToBlackTime;
				toBlack.transform.SetParent(cutsceneObject.transform.FindChild("MapGUI"), false);
			}

			// As with dialogue, only the last free text is held and waited on.
			foreach (CutsceneFreeTextData freeText in part.freeTextData) {
				GameObject freeTextObject = Instantiate(cutsceneFreeTextPrefab) as GameObject;
				CutsceneFreeText cft = freeTextObject.GetComponent<CutsceneFreeText>();
				cft.Init(freeText, isReplay);
				currentFreeText = cft;
			}

			// A toggled object acts through whichever of PuzzleDoor, PuzzleSwitch and CutsceneDoor
			// it carries; an object with none of them is unaffected.
			foreach (CutsceneToggleData toggle in part.toggleData) {
				GameObject obj = objectsInCutscene[toggle.cutsceneObjectId];
				if (obj.GetComponent<PuzzleDoor>() != null) {
					obj.GetComponent<PuzzleDoor>().Toggle(toggle.isSilent);
				}
				if (obj.GetComponent<PuzzleSwitch>() != null) {
					obj.GetComponent<PuzzleSwitch>().Activate(toggle.isSilent);
				}
				if (obj.GetComponent<CutsceneDoor>() != null) {
					obj.GetComponent<CutsceneDoor>().Toggle(toggle.isSilent);
				}
			}

			// A positive attachToId parents the particle to that object at its origin, so the
			// particle follows it. Otherwise the particle is parented to the stage and placed from
			// the spawnId spawn point.
			foreach (CutsceneParticleData particle in part.particleData) {
				GameObject particlePrefab = globalData.GetComponent<ParticlesFactory>().GetData(particle.particle);
				GameObject newParticle = Instantiate(particlePrefab) as GameObject;
				if (particle.attachToId > 0) {
					GameObject attachTo = objectsInCutscene[particle.attachToId];
					newParticle.transform.SetParent(attachTo.transform);
					newParticle.transform.localPosition = Vector3.zero;
				} else {
					newParticle.transform.SetParent(cutsceneObject.transform);
					newParticle.transform.localPosition = spawnsInCutscene[particle.spawnId].transform.position;
				}
			}

			foreach (int revert in part.revertToInitialSprite) {
				GameObject obj = objectsInCutscene[revert];
				SpriteAnimation sa = obj.GetComponent<SpriteAnimation>();
				if (sa != null) {
					sa.PauseAnimation(true);
				}
			}

			// Sounds play only when named; an empty or null name skips them.
			if (!string.IsNullOrEmpty(part.sound)) {
				musicSfxManager.PlaySound(part.sound);
			}

			if (!string.IsNullOrEmpty(part.loopingSound)) {
				musicSfxManager.PlayLoopingSound(part.loopingSound);
			}

			// Within a parent, later siblings draw on top in Unity UI, so this keeps both buttons
			// above UI added since, such as dialogue boxes placed under MapGUI.
			pauseButton.SetAsLastSibling ();
			skipButton.SetAsLastSibling ();
		}

		// With a dialogue box held, the timed path stays blocked even after this drops below zero,
		// so such parts end only by a press.
		timeRemainingForPart -= Time.deltaTime;
	}
}
