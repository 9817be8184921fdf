/*
 * Shows this object's sprite once the linked enemy is destroyed, then removes itself.
 */
using UnityEngine;

public class AppearAfterEnemyDies : MonoBehaviour
{
	public GameObject enemy;
	
	private void Update ()
	{
		if (enemy == null)
		{
			GetComponent <SpriteRenderer>().enabled = true;

			Destroy (this);
		}
	}
}
