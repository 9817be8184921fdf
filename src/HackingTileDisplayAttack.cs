/*
 * Keeps the attached UI Text hidden by disabling it on every frame, so anything that enables it is
 * undone by the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class HackingTileDisplayAttack : MonoBehaviour
{
    // Private
    private HackingManager manager;
    private Text text;

    void Start()
    {
        Transform hacking = GameObject.Find("Hacking").transform;
        manager = hacking.GetComponentInChildren<HackingManager>();
        text = GetComponent<Text>();
    }

    void Update()
    {
        text.enabled = false;
    }
}
