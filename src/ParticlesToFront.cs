using UnityEngine;

// Renders any particle system on top of everything else;

public class ParticlesToFront : MonoBehaviour
{
	void Start ()

	{ 	
		// A very high order draws these particles above the other renderers in the "Foreground"
		// layer.
		gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingOrder = 999999;
		gameObject.GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = "Foreground";
	}
}
