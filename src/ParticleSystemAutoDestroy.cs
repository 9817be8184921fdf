using UnityEngine;

/// <summary>
/// Script to automatically destroy a game object when a particle system finishes playing.
/// </summary>

public class ParticleSystemAutoDestroy : MonoBehaviour
{
    ParticleSystem ps;

    public void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }
    
    // Update is called once per frame
    public void Update()
    {
        // IsAlive turns false only after emission stops and every particle has died.
        if ( ps && !ps.IsAlive() )
        {
            Destroy( gameObject );
        }
    }
}
