/*
 * Counts timeToLive down each frame. Once it reaches zero, it destroys this object and spawns
 * spawnPrefab under the same parent at the same world position.
 */
using UnityEngine;

public class SpawnPrefabOnDestroy : MonoBehaviour 
{
    public float timeToLive;
    public GameObject spawnPrefab;

	// Update is called once per frame
	void Update () 
    {
        timeToLive -= Time.deltaTime;
        if(timeToLive <= 0)
        {
            Destroy(this.gameObject);
            GameObject go = GameObject.Instantiate(spawnPrefab);
            go.transform.SetParent(this.transform.parent, false);
            go.transform.position = this.transform.position;
        }
	}
}
