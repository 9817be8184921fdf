/*
 * Finds a particle prefab in the editor-filled list by name, ignoring case, or returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ParticlesFactory : MonoBehaviour {
	public List<GameObject> data;

	public GameObject GetData(string name) {
		if(name == null) { return null; }

		return data.FirstOrDefault(x => x.name.ToLower() == name.ToLower());
	}
}
