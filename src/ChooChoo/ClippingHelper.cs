namespace ChooChoo {
    using UnityEngine;

    /// <summary>
    /// ClippingHelper.cs
    /// This script is to help prevent floating-point arithmetic error
    /// which occurs when continuously subtracting the sum from the total
    /// therefore drifting further away towards negative values.
    /// </summary>
    public class ClippingHelper : MonoBehaviour {
        [SerializeField]
        private Transform objectToTrack;

        [SerializeField]
        private float distanceToMove = -4500;

        [SerializeField]
        private float distanceBoundary = 4500;

        private void Start() {
            CheckIfWorldPositionShouldBeFixed();
            Debug.Log("Started to check for clipping");
        }

        private void CheckIfWorldPositionShouldBeFixed() {
            // Checked once a second through Invoke, not every frame.
            if (objectToTrack.localPosition.z >= distanceBoundary) {
                FixWorldPosition();
                // The boundary moves on by each shift: 4500, 9000, 13500.
                distanceBoundary -= distanceToMove;
            }
            Invoke("CheckIfWorldPositionShouldBeFixed", 1);
        }

        private void FixWorldPosition() {
            // Shifts this object's own local z, not objectToTrack.
            Vector3 deltaWorldPos = transform.localPosition;
            deltaWorldPos.z += distanceToMove;
            transform.localPosition = deltaWorldPos;
            Debug.Log("World position fixed");
        }
    }
}
