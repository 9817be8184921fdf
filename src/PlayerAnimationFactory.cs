/*
 * Looks up an animator controller by name, ignoring case and logging each request; a null name or
 * no match returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class PlayerAnimationFactory : MonoBehaviour {
	public List<RuntimeAnimatorController> data;

	public RuntimeAnimatorController GetData(string name) {
		Debug.Log("Player Animation Factory - " + name);

		if(name == null) { return null; }

		return data.FirstOrDefault(x => x.name != null && x.name.ToLower() == name.ToLower());
	}
}
