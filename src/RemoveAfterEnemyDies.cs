/*
 * Destroys this object once the linked enemy has been destroyed or was never set.
 */
using UnityEngine;

public class RemoveAfterEnemyDies : MonoBehaviour {

    public GameObject enemy;

	void Update () {
	    if (enemy == null) {
            Destroy(gameObject);
        }
	}
}
