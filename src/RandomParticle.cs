/*
 * At random intervals between timeMin and timeMax, spawns the particle prefab as a child at this
 * object's origin and plays soundEffect through the MusicSFXManager on the GlobalData object.
 */
using UnityEngine;

public class RandomParticle : MonoBehaviour
{
	public float timeMin;
	public float timeMax;
	public AudioClip soundEffect;
	public GameObject particleEffectPrefab;

	private float timeBeforeEffect;
	private MusicSFXManager sfxManager;

	private void Start()
	{
		timeBeforeEffect = Random.Range(timeMin, timeMax);
		sfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
	}

	private void FixedUpdate()
	{
		timeBeforeEffect -= Time.fixedDeltaTime;
		if (timeBeforeEffect < 0)
		{
			timeBeforeEffect = Random.Range(timeMin, timeMax);
			GameObject particleEffect = Instantiate (particleEffectPrefab);
			// Parenting first and then zeroing the local position puts the effect exactly on this
			// object and makes it move with it.
			particleEffect.transform.SetParent (transform);
			particleEffect.transform.localPosition = Vector3.zero;
			sfxManager.PlaySound (soundEffect);
		}
	}
}
