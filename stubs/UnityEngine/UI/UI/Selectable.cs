// Stand-in for UnityEngine.UI.Selectable (+ ColorBlock, Navigation): keeps interactable and
// colours (no visual effect) and selects itself on pointer down, as the engine does.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler,
        IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public Navigation navigation = Navigation.defaultNavigation;
        public Graphic targetGraphic;

        // False also when a CanvasGroup on this object or a parent blocks interaction (up to one
        // that ignores its parent groups).
        public virtual bool IsInteractable()
        {
            if (!interactable)
            {
                return false;
            }

            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.interactable)
                    {
                        return false;
                    }

                    stop |= group.ignoreParentGroups;
                }

                if (stop)
                {
                    break;
                }
            }

            return true;
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }

            if (IsInteractable() && navigation.mode != Navigation.Mode.None && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
        }

        /// <summary>
        /// This and the other pointer, select and deselect handlers are empty here, and
        /// OnPointerDown only selects. Unity's Selectable also tracks pointer, hover and selection
        /// state in them and applies its colour transition.
        /// </summary>
        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
        }
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color selectedColor;
        public Color disabledColor;
        public float colorMultiplier;
        public float fadeDuration;

        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = new Color(1f, 1f, 1f, 1f),
            highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1f),
            pressedColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 1f),
            selectedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1f),
            disabledColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 0.5019608f),
            colorMultiplier = 1f,
            fadeDuration = 0.1f
        };
    }

    [Serializable]
    public struct Navigation
    {
        /// <summary>
        /// Only None and Automatic exist here. Unity's Navigation.Mode also has Horizontal,
        /// Vertical and Explicit.
        /// </summary>
        [Flags]
        public enum Mode
        {
            None = 0,
            Automatic = 3
        }

        public Mode mode;

        public static Navigation defaultNavigation => new Navigation { mode = Mode.Automatic };
    }
}
