using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Rewired.UI.ControlMapper {

    // Created because Selectable, Button, and Toggle don't share a common interface for anything
    // required by ControlMapper
    public interface ICustomSelectable : ICancelHandler {

        /// <summary>
        /// Raised when the element handles a cancel.
        /// </summary>
        event UnityAction CancelEvent;

        /// <summary>
        /// Sprite, color and trigger mirror Selectable's three transition modes for the
        /// disabled-but-highlighted state.
        /// </summary>
        Sprite disabledHighlightedSprite { get; set; }
        Color disabledHighlightedColor { get; set; }
        string disabledHighlightedTrigger { get; set; }
        /// <summary>
        /// Per-direction switches for automatic navigation.
        /// </summary>
        bool autoNavUp { get; set; }
        bool autoNavDown { get; set; }
        bool autoNavLeft { get; set; }
        bool autoNavRight { get; set; }
    }
}
