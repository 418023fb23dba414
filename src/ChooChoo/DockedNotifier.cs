/*
 * Marks the parent train as docked and sets its current track from this object's world x: exactly
 * plus the rail spacing means Right, exactly minus it means Left, and any other value means
 * Center.
 */
namespace ChooChoo {
    using UnityEngine;

    public class DockedNotifier : MonoBehaviour {

        private Train train;

        // Use this for initialization
        private void Start() {
            train = gameObject.GetComponentInParent<Train>();
        }

        private void Docked() {
            train.Docked = true;
            // The comparisons are exact floats, so with a spacing of 2 an x of 2.0001 counts as
            // Center.
            if (transform.position.x == Settings.Instance.DistanceBetweenRails) {
                train.CurrentTrack = Position.Right;
            } else if (transform.position.x == -Settings.Instance.DistanceBetweenRails) {
                train.CurrentTrack = Position.Left;
            } else {
                train.CurrentTrack = Position.Center;
            }
        }
    }
}
