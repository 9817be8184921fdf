/*
 * When the player enters its trigger, the object passes the fire's position, at z -10, to
 * Utils.LookAt, plays an explosion sound and spawns an explosion at the player's position. From
 * then on it moves along its local up axis at speed units per second on every physics step, never
 * stopping.
 */
using UnityEngine;

public class NpcRunToDreamFire : MonoBehaviour
{
    public float speed;
    public Transform dreamFire;
    public GameObject smallExplosionPrefab;

	private GameObject player;
	private bool isRunning;
	
	void Start()
	{
		player = GameObject.Find("Player");
	}

	private void OnTriggerEnter2D(Collider2D otherCollider)
	{
		if (otherCollider.gameObject == player)
		{
			Vector3 temp;
			temp.x = dreamFire.position.x;
			temp.y = dreamFire.position.y;
			temp.z = -10;
			Utils.LookAt(transform, temp);

			MusicSFXManager musicSfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
			musicSfxManager.PlaySound("Explosion1");

			GameObject tempSprite = Instantiate(smallExplosionPrefab);
			tempSprite.transform.localPosition = player.transform.localPosition;

			isRunning = true;
		}
	}
	
	void FixedUpdate()
	{
		if (isRunning)
		{
			transform.Translate(0, speed*Time.fixedDeltaTime, 0);
		}
	}
}
