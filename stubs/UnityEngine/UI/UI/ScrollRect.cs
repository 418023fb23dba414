// Stand-in for UnityEngine.UI.ScrollRect: keeps the normalized scroll position and velocity; with
// no layout nothing moves, so a position set is kept as given and raises onValueChanged on change.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public float scrollSensitivity = 1f;
        public Scrollbar horizontalScrollbar;
        public Scrollbar verticalScrollbar;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        // Start at the top left, as a fresh content does in the engine.
        private Vector2 position = new Vector2(0f, 1f);

        public Vector2 velocity { get; set; }

        public Vector2 normalizedPosition
        {
            get => position;
            set
            {
                if (position == value)
                {
                    return;
                }

                position = value;
                onValueChanged.Invoke(position);
            }
        }

        public float horizontalNormalizedPosition
        {
            get => position.x;
            set => normalizedPosition = new Vector2(value, position.y);
        }

        public float verticalNormalizedPosition
        {
            get => position.y;
            set => normalizedPosition = new Vector2(position.x, value);
        }

        public void StopMovement()
        {
            velocity = Vector2.zero;
        }
    }
}
