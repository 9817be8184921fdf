/*
 * Destroys its object timeToLive seconds after it starts.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
	public float timeToLive;
	void Start ()
	{
		Destroy (gameObject, timeToLive);
	}
}
