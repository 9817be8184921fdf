// Stand-in for Unity's UI components: they hold their values; the input module (Rewired stand-in)
// clicks buttons and moves the selection. Not Unity.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        Color colorValue = Color.white;
        public Color color { get { return colorValue; } set { colorValue = value; } }
    }

    public sealed class Image : Graphic
    {
        Sprite spriteValue;
        float fill = 1f;
        public Sprite sprite { get { return spriteValue; } set { spriteValue = value; } }
        public float fillAmount { get { return fill; } set { fill = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }

    public sealed class Text : Graphic
    {
        string textValue = string.Empty;
        public string text { get { return textValue; } set { textValue = value; } }
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }

        Mode modeValue;
        Selectable up, down;

        public Mode mode { get { return modeValue; } set { modeValue = value; } }
        public Selectable selectOnUp { get { return up; } set { up = value; } }
        public Selectable selectOnDown { get { return down; } set { down = value; } }
    }

    public struct SpriteState
    {
        Sprite highlighted;
        public Sprite highlightedSprite { get { return highlighted; } set { highlighted = value; } }
    }

    public class Selectable : MonoBehaviour
    {
        Navigation nav;
        bool isInteractable = true;
        SpriteState sprites;

        public Navigation navigation { get { return nav; } set { nav = value; } }
        public bool interactable { get { return isInteractable; } set { isInteractable = value; } }
        public SpriteState spriteState { get { return sprites; } set { sprites = value; } }

        // Only the look of the selected state changes in Unity; nothing here draws.
        public virtual void OnSelect(BaseEventData eventData) { }
    }

    public sealed class Button : Selectable
    {
        public sealed class ButtonClickedEvent : UnityEvent { }

        [NonSerialized] readonly ButtonClickedEvent clicked = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return clicked; } }
    }

    public sealed class Slider : Selectable
    {
        float valueField;
        /// <summary>
        /// The value is clamped to a fixed 0 to 1 here; Unity clamps to the slider's minValue and
        /// maxValue, which only default to that range.
        /// </summary>
        public float value { get { return valueField; } set { valueField = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }

    public sealed class Scrollbar : Selectable
    {
        float valueField;
        public float value { get { return valueField; } set { valueField = value < 0 ? 0 : value > 1 ? 1 : value; } }
    }

    public sealed class ScrollRect : MonoBehaviour
    {
        float vertical = 1f;
        public float verticalNormalizedPosition { get { return vertical; } set { vertical = value; } }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        [NonSerialized] UnityAction listeners;
        public void AddListener(UnityAction call) { listeners += call; }
        public void Invoke() { if (listeners != null) listeners(); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface ICancelHandler : IEventSystemHandler { }

    public class BaseEventData
    {
        internal BaseEventData() { }
    }

    public sealed class PointerEventData : BaseEventData
    {
        internal PointerEventData() { }
    }

    public sealed class EventSystem : MonoBehaviour
    {
        [NonSerialized] GameObject selected;

        // The enabled event system of the active scene objects, as Unity keeps it.
        public static EventSystem current
        {
            get
            {
                foreach (EventSystem e in FindObjectsOfType<EventSystem>()) if (e.enabled) return e;
                return null;
            }
        }

        public GameObject currentSelectedGameObject { get { return selected; } }

        public void SetSelectedGameObject(GameObject selected) { this.selected = selected; }
    }
}
