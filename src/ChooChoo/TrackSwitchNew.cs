/*
 * Another switch design. Start angles the pivot 45 degrees toward Direction, and the trigger
 * registers this switch as SwitchController's current one while the Player is inside. Toggle
 * straightens the pivot and marks the switch Disabled, so TrackSwitchTurner lets the train pass
 * straight.
 */
using ChooChoo.Audio;

using DG.Tweening;

using UnityEngine;

namespace ChooChoo
{
    public class TrackSwitchNew : MonoBehaviour
    {
        public GameObject Arrows;
        public GameObject ConnectedEffect;
        public Position Direction;
        public bool Disabled;
        public bool SwitchCanBeTurnedOff;
        public Transform TurnStart;
        const string PlayerTagName = "Player";
        Transform pivot;

        private void Start()
        {
            pivot = transform.GetChild(0);
            switch (Direction)
            {
                case Position.Left:
                    pivot.Rotate(0f, -45f, 0f);
                    break;

                case Position.Right:
                    pivot.Rotate(0f, 45f, 0f);
                    break;
            }
        }

        public void Toggle()
        {
            Disabled = true;

            // A quick 0.1-second tween back to straight; the effect and the sound wait for it to
            // finish.
            pivot.DORotate(Vector3.zero, 0.1f)
                .SetEase(Ease.InFlash)
                .OnComplete(() =>
                {
                    ConnectedEffect.SetActive(true);
                    AudioController.Instance.PlaySound(SoundType.TrackSwitched);
                });

            SwitchController.Instance.CurrentSwitch = null;
            Arrows.SetActive(false);
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!other.tag.Equals(PlayerTagName))
            {
                return;
            }
            SwitchController.Instance.CurrentSwitch = this;
        }

        private void OnTriggerExit(Collider other)
        {
            if (!other.tag.Equals(PlayerTagName))
            {
                return;
            }

            // Cleared only if this switch is still current, so leaving it after entering the next
            // switch does not clear the newer one.
            if(SwitchController.Instance.CurrentSwitch == this)
            {
                SwitchController.Instance.CurrentSwitch = null;
            }
        }
    }
}
