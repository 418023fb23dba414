using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// One pointer over touches and the mouse: the first touch when the screen is touched, the
    /// left mouse button otherwise.
    /// </summary>
    public static class HInput
    {
        /// <summary>
        /// True while a finger rests on the screen or the left mouse button is held.
        /// </summary>
        public static bool IsInputPressed()
        {
            if (Input.touchCount > 0)
            {
                var phase = Input.GetTouch(0).phase;
                return phase != TouchPhase.Ended && phase != TouchPhase.Canceled;
            }

            return Input.GetMouseButton(0);
        }

        /// <summary>
        /// True only on the frame a touch begins or the left mouse button goes down.
        /// </summary>
        public static bool IsInputDown()
        {
            if (Input.touchCount > 0)
            {
                return Input.GetTouch(0).phase == TouchPhase.Began;
            }

            return Input.GetMouseButtonDown(0);
        }

        /// <summary>
        /// Screen position of the first touch, or of the mouse when nothing touches the screen.
        /// </summary>
        public static Vector2 GetInputPosition()
        {
            if (Input.touchCount > 0)
            {
                return Input.GetTouch(0).position;
            }

            return Input.mousePosition;
        }
    }
}
