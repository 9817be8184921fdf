/*
 * Runs the title screen. It selects the NewGame button at start and plays an accept or cancel
 * sound on the matching key or mouse button. On cancel it also returns to the main menu panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TitleScreenManager : MonoBehaviour
{
    private EventSystem eventSystem;
    private MusicSFXManager musicSfxManager;
    public GameObject mainMenuPanel;
    public GameObject difficultySelectionPanel;
    public GameObject loadsPanel;
    public AudioClip acceptSound;
    public AudioClip cancelSound;

	// Use this for initialization
	void Start () 
    {
        eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
        GameObject newGameButton = GameObject.Find("NewGame");
        eventSystem.SetSelectedGameObject(newGameButton);

        musicSfxManager = GameObject.Find("GlobalData").GetComponent<MusicSFXManager>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The accept sound plays on any left click, whether or not a button is under the pointer.
        if(InputKeys.Accept() || Input.GetMouseButtonDown(0))
        {
            musicSfxManager.PlaySound(acceptSound);
        }

        // Cancel or a right click always resets to the main menu. It hides the difficulty and
        // loads panels and selects NewGame again, even if the main menu is already showing.
        if(InputKeys.Cancel() || Input.GetMouseButtonDown(1))
        {
            musicSfxManager.PlaySound(cancelSound);

            // reset display
            mainMenuPanel.SetActive(true);
            difficultySelectionPanel.SetActive(false);
            loadsPanel.SetActive(false);
            SetObjectAsSelected(GameObject.Find("NewGame"));
        }
	}

    public void SetObjectAsSelected(GameObject go)
    {
        eventSystem.SetSelectedGameObject(go);
    }
}
