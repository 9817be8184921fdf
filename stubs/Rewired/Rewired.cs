// Stand-in for the Rewired input plug-in: player 0's actions read from the stand-in keyboard, the
// UI input module that clicks and navigates with them, and the control mapper's open flag.
// Not Rewired.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Rewired
{
    public static class ReInput
    {
        public sealed class PlayerHelper
        {
            internal PlayerHelper() { }
            public Player GetPlayer(int playerId) { return Player.keyboard; }
        }

        public static PlayerHelper players { get; } = new PlayerHelper();
    }

    // Player 0 on the keyboard: arrows move, Return accepts, Escape cancels, Tab opens the menu.
    public sealed class Player
    {
        internal static readonly Player keyboard = new Player();

        static readonly Dictionary<string, KeyCode[]> axes = new Dictionary<string, KeyCode[]>
        {
            { "Vertical Movement", new[] { KeyCode.UpArrow, KeyCode.DownArrow } },
            { "Horizontal Movement", new[] { KeyCode.RightArrow, KeyCode.LeftArrow } },
        };

        static readonly Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode>
        {
            { "Accept", KeyCode.Return },
            { "Cancel", KeyCode.Escape },
            { "Menu", KeyCode.Tab },
        };

        Player() { }

        public float GetAxis(string actionName)
        {
            KeyCode[] keys = axes[actionName];
            return (Input.GetKey(keys[0]) ? 1f : 0f) - (Input.GetKey(keys[1]) ? 1f : 0f);
        }

        public bool GetButton(string actionName) { return Input.GetKey(buttons[actionName]); }
    }
}

namespace Rewired.Integration.UnityUI
{
    // The UI input module: Accept clicks the selected button, up and down move the selection along
    // its explicit navigation. Each acts once per press.
    public sealed class RewiredStandaloneInputModule : MonoBehaviour
    {
        bool acceptWasHeld, upWasHeld, downWasHeld;

        void Update()
        {
            Player player = ReInput.players.GetPlayer(0);
            bool accept = player.GetButton("Accept");
            float vertical = player.GetAxis("Vertical Movement");
            bool up = vertical > 0, down = vertical < 0;
            EventSystem eventSystem = GetComponent<EventSystem>();
            if (eventSystem != null && eventSystem.enabled)
            {
                GameObject selected = eventSystem.currentSelectedGameObject;
                Selectable selectable = selected != null && selected.activeInHierarchy ? selected.GetComponent<Selectable>() : null;
                if (selectable != null)
                {
                    Navigation nav = selectable.navigation;
                    Selectable next = null;
                    if (up && !upWasHeld) next = nav.selectOnUp;
                    else if (down && !downWasHeld) next = nav.selectOnDown;
                    if (nav.mode == Navigation.Mode.Explicit && next != null && next.gameObject.activeInHierarchy && next.interactable)
                    {
                        eventSystem.SetSelectedGameObject(next.gameObject);
                    }
                    else if (accept && !acceptWasHeld && selectable is Button && selectable.interactable && selectable.enabled)
                    {
                        ((Button)selectable).onClick.Invoke();
                    }
                }
            }
            acceptWasHeld = accept;
            upWasHeld = up;
            downWasHeld = down;
        }
    }
}

namespace Rewired.UI.ControlMapper
{
    public sealed class ControlMapper : MonoBehaviour
    {
        bool open;
        public bool isOpen { get { return open; } }

        // Rewired opens and closes its mapper from buttons in its own UI; the menu's Controls
        // button calls Open.
        public void Open() { open = true; }
        public void Close(bool save) { open = false; }
    }
}
