/*
 * Shows the remaining move count of the start with the same id, tinted in that id's colour. The
 * text is blank until that start's counter becomes active and again once it finishes. The object
 * destroys itself when no such start exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HackingTileDisplayMoves : MonoBehaviour
{
    public int id;

	// Private
    private HackingTileStart start;
	private Text text;

	void Start()
	{
        Transform hacking = GameObject.Find("Hacking").transform;
        List<HackingTileStart> starts = new List<HackingTileStart>(hacking.GetComponentsInChildren<HackingTileStart>());
        start = starts.Find(x => x.id == id);
        if (start == null)
        {
            Destroy(gameObject);
        }
        text = GetComponent<Text>();
        text.color = hacking.GetComponentInChildren<HackingManager>().GetCompletedColorFromId(id);
	}

	void Update()
	{
        if (start == null)
            return;
        if (!start.isDisplayActive || start.isFinished)
            text.text = string.Empty;
        else
            text.text = start.numberOfMovesAllowed.ToString();
	}
}
