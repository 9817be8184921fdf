/*
 * A door whose open state is saved by doorId in Globals.doorIdsOpened, except during a cutscene.
 * Start reopens saved doors silently. Activate registers the door as the one being hacked and
 * loads the hack scene additively. OpenDoor swaps the sprite, can turn off the collider, and
 * raises the sorting order. A normal open then rotates the door to angleWhenOpened over timeToOpen
 * in Update, while a silent open snaps it there.
 */
using UnityEngine;

public class HackableDoor : MonoBehaviour {

	public int doorId;
	public string hackSceneName;
	public float angleWhenOpened;
	public float timeToOpen;
	public int orderInLayerWhenOpen;
	public bool turnOffColliderWhenOpen;
	public AudioClip doorToggleSound;
	public Sprite doorOpen;
	public Sprite doorClosed;
	public bool isOpen;

	private Globals globals;
	private bool isOpening;
	private float timeLeftToOpen;
	private float speedToTurn;
	/// <summary>
	/// Set in Start whenever a Cutscene object exists. It keeps opens and closes out of the saved
	/// list.
	/// </summary>
	[HideInInspector]
	public bool isCutscene;
	
	void Start () 
	{
		if(GameObject.Find("Cutscene") != null)
		{
			isCutscene = true;
		}
		gameObject.GetComponent<SpriteRenderer>().sprite = doorClosed;
		globals = GameObject.Find("Globals").GetComponent<Globals>();
		if(globals.doorIdsOpened.Contains(doorId))
		{
			OpenDoor(true);
		}
	}

	public void Activate()
	{
		// An open door cannot be hacked again.
		if(isOpen) return;
		
		globals.doorBeingHacked = this;
		globals.currentSceneName = hackSceneName;
		Application.LoadLevelAdditive(hackSceneName); 
	}

	public void CloseDoor(bool silent = false)
	{
		if(!silent && doorToggleSound != null)
		{
			GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound(doorToggleSound);
		}

		gameObject.GetComponent<SpriteRenderer>().sprite = doorClosed;
		GetComponent<BoxCollider2D>().enabled = true;	
		isOpen = false;
		if(!isCutscene && globals.doorIdsOpened.Contains(doorId))
		{
			globals.doorIdsOpened.Remove(doorId);
		}	
	}

	public void Update()
	{
		if(isOpening)
		{
			// A copy of timeToOpen is counted down, so every opening takes the full time.
			timeLeftToOpen -= Time.deltaTime;
			transform.Rotate(0, 0, speedToTurn * Time.deltaTime);
			if(timeLeftToOpen <= 0)
			{
				isOpening = false;
			}
		}
	}

	public void OpenDoor(bool silent = false)
	{
		if(!silent && doorToggleSound != null)
		{
			GameObject.Find("GlobalData").GetComponent<MusicSFXManager>().PlaySound(doorToggleSound);
		}

		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = doorOpen;
		if(turnOffColliderWhenOpen)
		{
			GetComponent<BoxCollider2D>().enabled = false;
		}
		isOpen = true;
		if(!isCutscene && !globals.doorIdsOpened.Contains(doorId))
		{
			globals.doorIdsOpened.Add(doorId);
		}
		spriteRenderer.sortingOrder = orderInLayerWhenOpen;
		if(!silent)
		{
			isOpening = true;
			timeLeftToOpen = timeToOpen;
			// The speed is the angle still to cover, divided by the time. From 0 to 90 degrees in
			// 0.5 s it is 180 degrees per second. Because eulerAngles.z lies between 0 and 360, a
			// door at 350 heading for 90 turns back through 260 degrees rather than forward
			// through 100.
			speedToTurn = (angleWhenOpened - transform.eulerAngles.z)/timeToOpen;
		} else 
		{
			transform.eulerAngles = new Vector3(0, 0, angleWhenOpened);
		}
	}

	/// <summary>
	/// Both silent and non-silent toggles only open the door.
	/// </summary>
	public void Toggle(bool silent)
	{
		OpenDoor(silent);
	}
}
