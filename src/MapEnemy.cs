/*
 * Controls an overworld enemy. Update picks its heading and speed from its AI type, FixedUpdate
 * moves it along its local y axis, and touching the player starts a battle after a short delay.
 * Enemies whose id is in the killed list remove themselves at Start. Wander and patrol types turn
 * when a collision sets hitWall. The charge variants switch to Charge once the player is within a
 * radius that depends on the difficulty.
 */
using UnityEngine;
 
public class MapEnemy : MonoBehaviour {
	[HideInInspector]
	public bool canTouchPlayer = true;
	public int enemyId;
	public float speed;
	private float curSpeed;
	public string enemyName;

	public enum EnemyOnMapAIType {
		Guard,
		Patrol,
		PatrolCharge,
		Wander,
		WanderCharge,
		Charge
	};
	public EnemyOnMapAIType currentAIType;
	[HideInInspector]
	public bool hitWall;

	private double wanderTimeToMove;
	private GameObject player;
	private Difficulty difficulty;
	private bool collided;
	/// <summary>
	/// This is the delay in seconds between touching the player and loading the battle.
	/// </summary>
	private float timeUntilBattle = 0.7f;
	private SpriteAnimation spriteAnimation;

	void Start () {
		GameObject globals = GameObject.Find ("Globals");

		if (globals.GetComponent<Globals> ().enemyIdsKilled.Contains (enemyId)) {
			Destroy (gameObject);
			return;
		}

		difficulty = globals.GetComponent<Globals> ().difficulty;
		player = GameObject.Find ("Player");

		GetComponent<SpriteAnimation> ().Load (enemyName);
		spriteAnimation = GetComponent<SpriteAnimation> ();
	}

	void Update () {
		// A Wander enemy that has touched the player turns to chase at full speed while the battle
		// countdown runs. This branch has to come before the plain Wander branch.
		if (currentAIType == EnemyOnMapAIType.Wander && collided) {
			Vector3 lookAt;
			lookAt.x = player.transform.position.x;
			lookAt.y = player.transform.position.y;
			lookAt.z = -10;
			Utils.LookAt (transform, lookAt);
			curSpeed = speed;
		} else if (currentAIType == EnemyOnMapAIType.Guard) {
			Vector3 lookAt;
			lookAt.x = player.transform.position.x;
			lookAt.y = player.transform.position.y;
			lookAt.z = -10;
			Utils.LookAt (transform, lookAt);
			curSpeed = 0;
		} else if (currentAIType == EnemyOnMapAIType.Charge) {
			Vector3 lookAt;
			lookAt.x = player.transform.position.x;
			lookAt.y = player.transform.position.y;
			lookAt.z = -10;
			Utils.LookAt (transform, lookAt);
			curSpeed = speed;
		} else if (currentAIType == EnemyOnMapAIType.Wander) {
			curSpeed = speed * 0.5f;
			// The timer drops by speed each second. With speed 2 and a roll of 4, a new random
			// heading comes after about 2 seconds. Because the timer starts at 0, the first Wander
			// frame turns at once.
			wanderTimeToMove -= speed * Time.deltaTime;
			if (hitWall) {
				wanderTimeToMove = UnityEngine.Random.Range (2f, 6f);
				// A 180 degree turn in self space reverses the direction of travel.
				transform.Rotate (0, 0, 180, Space.Self);
			}
			if (wanderTimeToMove < 0) {
				wanderTimeToMove = UnityEngine.Random.Range (2f, 6f);
				int numToTurn = UnityEngine.Random.Range (0, 360);
				transform.Rotate (0, 0, numToTurn, Space.World);
			}
		} else if (currentAIType == EnemyOnMapAIType.WanderCharge) {
			curSpeed = speed * 0.75f;
			// The watch radius is 1 by default, 1.75 on Normal and 2.5 on Hard. No branch leaves
			// Charge, so the switch is permanent.
			float watchDistance = 1;
			if (difficulty == Difficulty.Normal) {
				watchDistance = 1.75f;
			}
			if (difficulty == Difficulty.Hard) {
				watchDistance = 2.5f;
			}
			if (Vector3.Distance (player.transform.position, transform.position) < watchDistance) {
				currentAIType = EnemyOnMapAIType.Charge;
			} else {
				wanderTimeToMove -= speed * Time.deltaTime;
				if (wanderTimeToMove < 0 || hitWall) {
					wanderTimeToMove = UnityEngine.Random.Range (2f, 6f);
					int numToTurn = UnityEngine.Random.Range (0, 360);
					transform.Rotate (0, 0, numToTurn, Space.World);
				}
			}
		} else if (currentAIType == EnemyOnMapAIType.Patrol) {
			curSpeed = speed;
			if (hitWall) {
				transform.Rotate (0, 0, 180, Space.Self);
			}
		} else if (currentAIType == EnemyOnMapAIType.PatrolCharge) {
			// PatrolCharge uses smaller radii than WanderCharge: 1 by default, 1.5 on Normal and
			// 1.75 on Hard.
			float watchDistance = 1;
			if (difficulty == Difficulty.Normal) {
				watchDistance = 1.5f;
			}
			if (difficulty == Difficulty.Hard) {
				watchDistance = 1.75f;
			}
			if (Vector3.Distance (player.transform.position, transform.position) < watchDistance) {
				currentAIType = EnemyOnMapAIType.Charge;
			} else {
				curSpeed = speed;
				if (hitWall) {
					transform.Rotate (0, 0, 180, Space.Self);
				}
			}
		}
		// hitWall is cleared here so that one collision causes only one turn.
		hitWall = false;

		if (collided) {
			timeUntilBattle -= Time.deltaTime;
			if (timeUntilBattle <= 0) {
				// Globals records which enemy started the battle, and the battle scene loads
				// additively on top of the map. Clearing collided and resetting the timer lets a
				// later contact start another battle.
				GameObject.Find ("Globals").GetComponent<Globals>().enemyRanInto = gameObject;
				Application.LoadLevelAdditive("battle");
				collided = false;
				timeUntilBattle = 0.7f;
			}
		}
	}

	void LateUpdate () {
		// A Guard never moves, so its animation is paused.
		if (currentAIType == EnemyOnMapAIType.Guard) {
			spriteAnimation.PauseAnimation(true);
		} else {
			spriteAnimation.UnpauseAnimation();
		}
	}

	void OnCollisionEnter2D (Collision2D collision) {
		// Anything other than the player or another MapEnemy counts as a wall, so enemies bumping
		// into each other do not turn.
		if (collision.gameObject != player && collision.gameObject.GetComponent<MapEnemy> () == null) {
			hitWall = true;
		}

		// When canTouchPlayer is false, touching the player starts no countdown.
		if (collision.gameObject == player && canTouchPlayer) {
			transform.FindChild("Circle").GetComponent<PulseColor>().Highlight ();
			collided = true;
			GameObject.Find ("GlobalData").GetComponent<MusicSFXManager> ().PlaySound ("CombatEngaged");
		}
	}

	void FixedUpdate () {
		// Translate works in local space, so the movement follows the facing set in Update.
		transform.Translate (0, curSpeed * Time.fixedDeltaTime, 0);
	}
}
