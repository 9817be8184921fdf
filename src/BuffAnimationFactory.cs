/*
 * Finds an animation object in the assigned list by name, ignoring case. A null name logs a
 * message and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BuffAnimationFactory : MonoBehaviour
{
	public List<GameObject> data;

	public GameObject GetData( string name )
	{
		if(name == null)
		{
			Debug.Log("Buff Animation Factory - cannot find " + name);
			return null;
		}
		return data.FirstOrDefault(x => x.name.ToLower() == name.ToLower());
	}
}
