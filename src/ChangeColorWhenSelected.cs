/*
 * Recolours a Text each frame to show selection: the first Text under otherGameObjectToColor, or
 * under this object when that is unset, uses MenuManager's menuItemSelectedColor while the
 * "Globals" EventSystem has this object selected, and its Start colour otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeColorWhenSelected : MonoBehaviour {
	public GameObject otherGameObjectToColor;

	private Color selectedColor;
	private Color normalColor;
	private EventSystem eventSystem;
    private Text text;

    void Start()
    {
		eventSystem = GameObject.Find ("Globals").GetComponent<EventSystem> ();

		if (otherGameObjectToColor == null)
		{
			text = transform.GetComponentInChildren<Text>();
		}
		else
		{
			text = otherGameObjectToColor.transform.GetComponentInChildren<Text>();
		}

		normalColor = text.color;
		selectedColor = GameObject.Find ("MenuManager").GetComponent<MenuManager> ().menuItemSelectedColor;
    }
	/// <summary>
	/// LateUpdate runs after every Update, so selection changes made earlier in the frame show at
	/// once.
	/// </summary>
	void LateUpdate() {
		if (eventSystem.currentSelectedGameObject == gameObject)
        {
			text.color = selectedColor;
        }
        else
        {
			// Unselected text gets back the colour it had at Start.
			text.color = normalColor;
        }
	}
}
