/*
 * Looks up an animator controller in the inspector-set list by name, ignoring spaces and letter
 * case. Returns null for a null name or when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class EnemyAnimationFactory : MonoBehaviour {
	public List<RuntimeAnimatorController> data;
	
	public RuntimeAnimatorController GetData(string name) {

        Debug.Log("Enemy Animation Factory - " + name);

        if (name == null)
        {
            return null;
        }

        return data.FirstOrDefault(x => x.name.Replace(" ", string.Empty).ToLower() == name.Replace(" ", string.Empty).ToLower());
	}
}
