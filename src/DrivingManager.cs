using UnityEngine;

/// <summary>
/// Runs a driving sequence. Start names and activates the Driving scene, starts its music and
/// inserts a dummy scene. Checkpoints, bandits and the exit call in to store a respawn point, reset
/// the player to it, or finish the run. timeUntilExit doubles as state: it starts negative so
/// IsPlayerFinished is false, becomes a positive countdown on finish, and when the countdown runs
/// out Update deactivates the scene.
/// </summary>
public class DrivingManager : MonoBehaviour {
	public string drivingSceneName;

	private Transform lastCheckpoint;
	private Transform player;

	private MusicSFXManager musicSfxManager;

	private float timeUntilExit = -999;
	
	void Start() {
		player = GameObject.Find("Driving").GetComponentInChildren<DrivingPlayerMovement>().transform;
		Globals globals = GameObject.Find("Globals").GetComponent<Globals>();
		globals.currentSceneName = drivingSceneName;
		globals.ActivateScene("Driving");

		musicSfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
		musicSfxManager.PlayDrivingMusic();

		globals.InsertDummyScene();
	}

	public void SetCheckpoint(Transform checkpoint) {
		lastCheckpoint = checkpoint;
	}

	/// <summary>
	/// SetCheckpoint must have run before this, because lastCheckpoint is read here. Momentum is
	/// cleared before the player is moved.
	/// </summary>
	public void GoBackToCheckpoint() {
		musicSfxManager.PlaySound("GotHitDriving");
		player.GetComponent<DrivingPlayerMovement>().ClearMomentum();
		player.position = lastCheckpoint.position;
	}

	/// <summary>
	/// With skipVictory, the countdown becomes 0.1 seconds and the method returns at once, so no
	/// victory sound or text is shown. Otherwise, a countdown already running makes repeat calls
	/// return early. The first call sets 3 seconds and shows the victory text and image.
	/// </summary>
	public void PlayerFinished(bool skipVictory = false) {
		if(skipVictory) {
			timeUntilExit = 0.1f;
		}
		if(timeUntilExit > 0) {
			return;
		}
		timeUntilExit = 3;
		GameObject globalGameObject = GameObject.Find("Globals");
		musicSfxManager.PlaySound("Victory");
		Transform victoryTransform = GameObject.Find("Victory").transform;
		victoryTransform.GetComponentInChildren<UnityEngine.UI.Text>().enabled = true;
		victoryTransform.GetComponentInChildren<UnityEngine.UI.Image>().enabled = true;
	}

	public bool IsPlayerFinished {
		get {
			return timeUntilExit >= 0;
		}
	}

	void Update() {
		if(timeUntilExit > 0) {
			timeUntilExit -= Time.deltaTime;
			if(timeUntilExit <= 0) {
				GameObject globalGameObject = GameObject.Find("Globals");
				Globals globals = globalGameObject.GetComponent<Globals>();
				globals.DeactivateScene(false);
			}
		}
	}
}
