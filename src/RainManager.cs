/*
 * Spawns rain prefabs with random sprites, angles and lifetimes at random timed gaps, and keeps
 * the looping rain sound requested. The drops are parented under Map, or under Cutscene if there
 * is no Map. If neither exists, the component destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class RainManager : MonoBehaviour {

	public GameObject RainPrefab;
	public List<Sprite> RainSprites;
	public float minTimeBetweenRain;
	public float maxTimeBetweenRain;
	public float minAngle;
	public float maxAngle;
	public float minTimeToLive;
	public float maxTimeToLive;
	private float timeBeforeNextRain;
	private Camera _camera;
	private Transform _parent;
	private MusicSFXManager _sfxManager;
	
	void Start () 
	{
		_camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		GameObject go = GameObject.Find("Map");
		if(go == null)
		{
			go = GameObject.Find("Cutscene");
		}
		if(go == null)
		{
			Destroy(this);
			return;
		}
		_parent = go.transform;
		_sfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
	}

	void Update () 
	{
		if(_parent == null) return;

		_sfxManager.PlayLoopingSound("Rain");

		timeBeforeNextRain -= Time.deltaTime;
		// timeBeforeNextRain starts at 0, so the first drop spawns on the first frame.
		if(timeBeforeNextRain > 0) return;

		timeBeforeNextRain = Random.Range(minTimeBetweenRain, maxTimeBetweenRain);

		float angle = Random.Range(minAngle, maxAngle);
		float timeToLive = Random.Range(minTimeToLive, maxTimeToLive);

		GameObject newRain = Instantiate(RainPrefab);
		newRain.GetComponent<SpawnPrefabOnDestroy>().timeToLive = timeToLive;
		newRain.GetComponent<SpriteRenderer>().sprite = RainSprites[Random.Range(0, RainSprites.Count)];
		// The parent is set before the world position is assigned, so the line below sets where
		// the drop ends up.
		newRain.transform.SetParent(_parent, false);
		// The screen point is picked from up to 1.5 times the screen width and height, so drops
		// also land past the right and top edges. A depth of 10 places them 10 units in front of
		// the camera.
		newRain.transform.position = _camera.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width*1.5f), Random.Range(0, Screen.height*1.5f), 10));
		newRain.transform.Rotate (0, 0, angle);
	}
}
