/*
 * A trigger on a child of TrackSwitchNew. When the Player enters, it steps aside if the switch was
 * toggled; otherwise it forces the train's conductor to turn left or right from TurnStart. It
 * deactivates itself in both cases so it acts once. With a Center direction it does neither and
 * stays active.
 */
using UnityEngine;

namespace ChooChoo
{
    public class TrackSwitchTurner : MonoBehaviour
    {
        TrackSwitchNew trackSwitchNew;
        const string PlayerTagName = "Player";

        private void Start()
        {
            trackSwitchNew = gameObject.GetComponentInParent<TrackSwitchNew>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!other.tag.Equals(PlayerTagName))
            {
                return;
            }
            
            // Set on every Player entry, before the Disabled check.
            trackSwitchNew.SwitchCanBeTurnedOff = false;

            TrainConductor conductor = other.GetComponentInParent<TrainConductor>();

            if (trackSwitchNew.Disabled)
            {
                gameObject.SetActive(false);
                return;
            }

            if (trackSwitchNew.Direction.Equals(Position.Left))
            {
                conductor.ForceTurnLeft(trackSwitchNew.TurnStart.position);
                gameObject.SetActive(false);
            }
            else if (trackSwitchNew.Direction.Equals(Position.Right))
            {
                conductor.ForceTurnRight(trackSwitchNew.TurnStart.position);
                gameObject.SetActive(false);
            }
        }
    }
}
