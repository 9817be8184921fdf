/*
 * Adds a click listener to the Button on this object that marks the current press as seen and then
 * loads the credits scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadCredits : MonoBehaviour 
{
    public Difficulty difficulty;
	
	// Use this for initialization
	void Start () 
	{
		Button btn = GetComponent<Button>();
		btn.onClick.AddListener(() => { Credits(); });
	}
	
	void Credits()
	{
        InputKeys.MarkPressSeen();
        Application.LoadLevel("credits");
	}
}
