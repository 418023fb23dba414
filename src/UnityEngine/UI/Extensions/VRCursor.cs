/*
 * Moves this object with the mouse and forwards pointer enter, exit and click events to
 * VRInputModule for whichever trigger collider the cursor touches.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Extensions/VR Cursor")]
    public class VRCursor : MonoBehaviour
    {
        public float xSens;
        public float ySens;

        private Collider currentCollider;

        private void Update()
        {
            Vector3 cursorPosition;
            // The mouse position in pixels is scaled by the sensitivities, and y is also offset by
            // 1, while z keeps the object's own depth.
            cursorPosition.x = Input.mousePosition.x * xSens;
            cursorPosition.y = Input.mousePosition.y * ySens - 1f;
            cursorPosition.z = transform.position.z;
            transform.position = cursorPosition;

            VRInputModule.cursorPosition = transform.position;

            // A click is submitted only while a collider is remembered, and Unity's bool
            // conversion also treats a destroyed collider as absent.
            if (Input.GetMouseButtonDown(0) && currentCollider)
            {
                VRInputModule.PointerSubmit(currentCollider.gameObject);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            VRInputModule.PointerEnter(other.gameObject);
            currentCollider = other;
        }

        private void OnTriggerExit(Collider other)
        {
            VRInputModule.PointerExit(other.gameObject);
            // Only one collider is tracked, so leaving any collider clears it even if another one
            // is still overlapped.
            currentCollider = null;
        }
    }
}
