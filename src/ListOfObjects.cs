/*
 * Sets the active state of the first object in allObjects whose name matches exactly. If several
 * objects share a name, only the first is affected.
 */
using System.Collections.Generic;
using UnityEngine;

public class ListOfObjects : MonoBehaviour {
	public List<GameObject> allObjects = new List<GameObject>();

	public void ActivateByName (string name) {
		allObjects.Find(x => x.name == name).SetActive (true);
	}

	public void DeactivateByName (string name) {
		allObjects.Find(x => x.name == name).SetActive (false);
	}
}
