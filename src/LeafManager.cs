/*
 * Runs random gusts of wind over every Leaf under the Leaves object. Each gust picks a length, an
 * angle and a speed, and gives each leaf its own start delay. When a leaf's delay ends, the gust
 * takes the leaf over for the rest of the gust, give or take a random offset. In FixedUpdate, the
 * angle of every leaf is jittered while a gust lasts.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeafManager : MonoBehaviour {

	public float minTimeBetweenGust;
	public float maxTimeBetweenGust;
	public float minTimeOfGust;
	public float maxTimeOfGust;
	public float maxAngleGustOffset;
	public float maxSpeedOfGust;
	public float maxTimeOffsetOfGust;

	private float timeBeforeNextGust;
	private float timeOfGust;
	private float angleOfGust;
	private float speedOfGust;

	private bool isGusting;
	private Leaf[] allLeavesInScene;
	private Dictionary<Leaf, float> timeUntilStartGusting = new Dictionary<Leaf, float>();

	void Start () 
	{
		allLeavesInScene = GameObject.Find("Leaves").GetComponentsInChildren<Leaf>();

		foreach(Leaf l in allLeavesInScene)
		{
			// 9999 marks a leaf that has no start pending. It is also written back once a leaf has
			// been started, so that leaf is not started again.
			timeUntilStartGusting.Add(l, 9999);
		}
		timeBeforeNextGust = Random.Range(minTimeBetweenGust, maxTimeBetweenGust);
	}
	
	void Update () 
	{
		if(!isGusting)
		{
			timeBeforeNextGust -= Time.deltaTime;
			if(timeBeforeNextGust <= 0)
			{
				isGusting = true;
				timeBeforeNextGust = Random.Range(minTimeBetweenGust, maxTimeBetweenGust);
				timeOfGust = Random.Range(minTimeOfGust, maxTimeOfGust);
				angleOfGust = Random.Range(0f, 360f);
				speedOfGust = Random.Range(0, maxSpeedOfGust);

				foreach(Leaf l in allLeavesInScene)
				{
					// Delays go from 0 to minTimeOfGust. A delay that outlasts a gust is never
					// reached in that gust, because the countdown runs only while gusting and is
					// reset when the next gust starts.
					timeUntilStartGusting[l] = Random.Range(0f, minTimeOfGust);
				}
			}
		}

		if(isGusting)
		{
			timeOfGust -= Time.deltaTime;
			if(timeOfGust <= 0)
			{
				isGusting = false;
			}

			foreach(Leaf l in allLeavesInScene)
			{
				timeUntilStartGusting[l] -= Time.deltaTime;
				if(timeUntilStartGusting[l] < 0)
				{
					l.curSpeed = speedOfGust;
					// timeOfGust has already been counted down, so the override covers only what
					// is left of the gust, plus or minus maxTimeOffsetOfGust.
					l.timeOverriddenByManager = timeOfGust + Random.Range(-maxTimeOffsetOfGust, maxTimeOffsetOfGust);
					timeUntilStartGusting[l] = 9999;
				}
			}
		}
	}

	void FixedUpdate()
	{
		if(isGusting)
		{
			foreach(Leaf l in allLeavesInScene)
			{
				l.curAngle = angleOfGust + Random.Range(0f, maxAngleGustOffset);
			}
		}
	}
}
