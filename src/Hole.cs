/*
 * A hazard that appears and disappears on a timer. When the player touches it while it is shown,
 * the player is sent back to the position of the current start spawn.
 */
using UnityEngine;

public class Hole : MonoBehaviour {
	public float timeBeforeStart;
	public float timeBetweenOpening;
	public float timeOpened;
	private float curTimeOpenedRemaining;
	private float curTimeBetweenOpeningRemaining;
	private Transform player;
	private bool isOpen;
	private Vector3 resetToPosition;

	void Start () 
	{
		player = GameObject.Find("Player").transform;
		// resetToPosition stays at the zero vector if no PlayerSpawn under Map has the id of the
		// start spawn.
		int playerStartSpawnId = GameObject.Find("Globals").GetComponent<Globals>().playerStartSpawnId;
		PlayerSpawn[] playerSpawns = GameObject.Find("Map").GetComponentsInChildren<PlayerSpawn>();
		foreach(PlayerSpawn ps in playerSpawns)
		{
			if(playerStartSpawnId == ps.id)
			{
				resetToPosition = ps.transform.position;
			}
		}
		Close ();
	}
	
	void FixedUpdate () 
	{
		if(timeBeforeStart > 0)
		{
			timeBeforeStart -= Time.fixedDeltaTime;
			return; 
		}
		// Both timers run while the hole is open or closed. The gap is therefore counted from the
		// start of the last opening. With timeOpened 1 and timeBetweenOpening 3, the hole is shown
		// for 1 s and hidden for about 2 s. Because the gap timer starts at 0, the first opening
		// follows right after timeBeforeStart.
		curTimeOpenedRemaining -= Time.fixedDeltaTime;
		curTimeBetweenOpeningRemaining -= Time.fixedDeltaTime;
		if(isOpen && curTimeOpenedRemaining < 0)
		{
			Close();
		}
		if(!isOpen && curTimeBetweenOpeningRemaining < 0)
		{
			Open();
		}
	}

	private void Open()
	{
		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<BoxCollider2D>().enabled = true;
		curTimeOpenedRemaining = timeOpened;
		curTimeBetweenOpeningRemaining = timeBetweenOpening;
		isOpen = true;
	}

	private void Close()
	{
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider2D>().enabled = false;
		isOpen = false;
	}

	private void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if(otherCollider.gameObject == player.gameObject)
		{
			player.position = resetToPosition;
		}
	}
}
