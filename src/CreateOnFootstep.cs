/*
 * While the player stands in this trigger, it hands its prefab to PlayerMovement on every physics
 * step, so the player's footsteps create that prefab.
 */
using UnityEngine;

public class CreateOnFootstep : MonoBehaviour {
    public GameObject prefabToCreateOnFootstep;

    private PlayerMovement playerMovement;
    private GameObject player;

    void Start () {
        player = GameObject.Find("Player");
        playerMovement = player.GetComponent<PlayerMovement>();
    }

    private void OnTriggerStay2D(Collider2D otherCollider)
    {
        if (otherCollider.gameObject == player)
        {
            playerMovement.footstepPrefabCreation = prefabToCreateOnFootstep;
        }
    }
}
