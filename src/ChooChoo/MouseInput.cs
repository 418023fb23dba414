using UnityEngine;
using UnityEngine.Events;

namespace ChooChoo
{
    /// <summary>
    /// Turns horizontal left-button drags into left or right steering events.
    /// </summary>
    public class MouseInput : MonoBehaviour
    {
        private const int MOUSE_BUTTON_LEFT_ID = 0;

        /// <summary>
        /// Specifies the minimum mouse movement distance. If the player moves the mouse less than that, the mouse drag will be ignored.
        /// </summary>
        [SerializeField]
        private float minimumMouseDragDistance = 1;

        /// <summary>
        /// Event called when the player press the left mouse button to start a drag to left or right, and the drag is valid.
        /// </summary>
        public UnityAction<Position> OnMouseDragPointerDown = delegate (Position direction) {
        };

        /// <summary>
        /// Event called when the player release the left mouse button after starting a drag to left or right, and the drag is valid.
        /// </summary>
        public UnityAction<Position> OnMouseDragPointerUp = delegate (Position direction) {
        };

        /// <summary>
        /// Event called when a drag is invalid, i.e. the final position is too close or nearby the initial point.
        /// </summary>
        public UnityAction OnMouseDragAborted = delegate ()
        {
        };

        Vector2 mousePressPosition = Vector2.zero;
        bool isDragging = false;

        private void Update()
        {
            if (Input.GetMouseButtonDown(MOUSE_BUTTON_LEFT_ID))
            {
                // The press position stays the reference point for the whole drag.
                mousePressPosition = Input.mousePosition;
                isDragging = true;
            }

            // Runs every frame while held, so OnMouseDragPointerDown can fire many times during
            // one drag.
            if (Input.GetMouseButton(MOUSE_BUTTON_LEFT_ID))
            {
                ProcessMouseDown(Input.mousePosition.x);
            }

            if (Input.GetMouseButtonUp(MOUSE_BUTTON_LEFT_ID))
            {
                ProcessMouseUp(Input.mousePosition.x);
                isDragging = false;
            }
        }

        void ProcessMouseDown(float mousePositionX)
        {
            // A positive distance means the pointer moved left of where it was pressed.
            float distance = mousePressPosition.x - mousePositionX;

            // Moves shorter than the threshold raise OnMouseDragAborted, which can happen on each
            // frame before the drag gets long enough.
            if (Mathf.Abs(distance) < minimumMouseDragDistance)
            {
                OnMouseDragAborted();
                return;
            }


            if (distance > 0)
            {
                OnMouseDragPointerDown(Position.Left);
                
            }
            else
            {
                OnMouseDragPointerDown(Position.Right);
                
            }
        }

        /// <summary>
        /// Measured against the press point, not the last frame, so the result is the net direction
        /// of the whole drag.
        /// </summary>
        void ProcessMouseUp(float mousePositionX)
        {
            float distance = mousePressPosition.x - mousePositionX;

            if (Mathf.Abs(distance) < minimumMouseDragDistance)
            {
                OnMouseDragAborted();
                return;
            }

            if (distance > 0)
            {
                OnMouseDragPointerUp(Position.Left);
            }
            else
            {
                OnMouseDragPointerUp(Position.Right);
            }
        }
    }		
}
