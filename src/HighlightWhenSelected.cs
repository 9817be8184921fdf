/*
 * Shows the Button's highlighted sprite while this object is the selection in the Globals
 * EventSystem, and the starting sprite otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class HighlightWhenSelected : MonoBehaviour {
    Sprite highlightSprite;
    Sprite normalSprite;
    EventSystem eventSystem;
    Image image;

    void Start()
    {
        image = GetComponent<Image>();
        Button button = GetComponent<Button>();
        highlightSprite = button.spriteState.highlightedSprite;
        // Captured at Start, so this is the sprite restored after deselection.
        normalSprite = image.sprite;
        eventSystem = GameObject.Find("Globals").GetComponent<EventSystem>();
    }

    void LateUpdate()
    {
        if (eventSystem.currentSelectedGameObject == gameObject)
        {
            image.sprite = highlightSprite;
        }
        else
        {
            image.sprite = normalSprite;
        }
    }
}
