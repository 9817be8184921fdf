/*
 * Returns the sprite from the editor list whose name matches ignoring case, or null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ProjectileSpriteFactory : MonoBehaviour {
	public List<Sprite> data;

	public Sprite GetData(string name) {
		if(name == null) { return null; }

        return data.FirstOrDefault(x => x.name.ToLower() == name.ToLower());
	}
}
