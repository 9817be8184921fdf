/*
 * Returns the first listed sprite whose name matches, ignoring case. A null name or no match gives
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BuffIconFactory : MonoBehaviour
{
	public List<Sprite> data;

	public Sprite GetData( string name )
	{
		if(name == null){
			return null;
		}
		return data.FirstOrDefault(x => x.name.ToLower() == name.ToLower());
	}
}
