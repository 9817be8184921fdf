/*
 * Makes a Button act as a main menu entry: a click closes all submenus unless
 * disableClosingSubmenus is set. If the button has a child "Popup", the click opens it and selects
 * the first child of its "Border". Finally it records this object as MenuManager's
 * mainMenuButtonSelected.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectAsMainMenuButton : MonoBehaviour 
{
	private MenuManager menuManager;
    public bool disableClosingSubmenus = false;

	// Use this for initialization
	void Start () 
	{
		menuManager = GameObject.Find ("MenuManager").GetComponent<MenuManager> ();
		GetComponent<Button> ().onClick.AddListener (() => 
		{
			Select ();
		});
    }

	void Select()
	{
        if (!disableClosingSubmenus)
        {
            menuManager.CloseAllSubmenus();
        }
        Transform popup = transform.FindChild("Popup");
        if (popup != null)
        {
            popup.gameObject.SetActive(true);
            menuManager.SetObjectAsSelected(popup.FindChild("Border").GetChild(0).gameObject);
        }

		menuManager.mainMenuButtonSelected = gameObject;
	}
}
