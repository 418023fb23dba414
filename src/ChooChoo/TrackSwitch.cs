/*
 * Drives a track switch the train can flip once while inside its trigger. Start turns the pivot to
 * InitialRotation, spawns the matching turn object and wires the GUI show and hide handlers.
 * OnTriggerStay enables the switch and subscribes Switch to the UI toggle; after that, either the
 * toggle or Space runs Switch. Switch removes the turn object and rotates the pivot to
 * TargetRotation, then shows ConnectedEffect when the rotation ends. Leaving the trigger disables
 * the switch again.
 */
using System;
using System.Collections;

using UnityEngine;

namespace ChooChoo
{
    public class TrackSwitch : MonoBehaviour
    {
        public GameObject ConnectedEffect;
        public Position InitialRotation = Position.Left;
        public float RotationSpeed = 4f;
        public Position TargetRotation = Position.Center;

        [Header("Turns")]
        public GameObject TurnLeft;
        public GameObject TurnRight;

        public Action OnSwitchEnable;
        public Action OnSwitchExit;
        public Action OnSwitchToggle;

        Transform pivot;
        bool switchEnabled;
        bool switched;
        GameObject turn;

        private void Start()
        {
            pivot = transform.GetChild(0);

            // initial rotation
            switch (InitialRotation)
            {
                case Position.Left:
                    pivot.Rotate(0f, -45f, 0f);
                    turn = Instantiate(TurnLeft, transform);
                    break;

                case Position.Right:
                    pivot.Rotate(0f, 45f, 0f);
                    turn = Instantiate(TurnRight, transform);
                    break;
            }

            // turn on/off
            OnSwitchEnable += GUIController.Instance.ShowTrackSwitchToggle;
            OnSwitchToggle += GUIController.Instance.HideTrackSwitchToggle;
            OnSwitchExit += GUIController.Instance.HideTrackSwitchToggle;

            ConnectedEffect.SetActive(false);
        }

        private void OnTriggerExit(Collider other)
        {
            OnSwitchExit();
            // A switch left behind no longer takes the UI toggle or Space.
            switchEnabled = false;
            GUIController.Instance.OnTrackSwitchUiToggle -= Switch;
        }

        private void Update()
        {
            // Key-down holds for one frame only, so it is polled every frame, not per physics step.
            if (switchEnabled && !switched && Input.GetKeyDown(KeyCode.Space))
            {
                Switch();
            }
        }

        private void OnTriggerStay(Collider other)
        {
            // After a switch, staying in the trigger no longer re-enables it or shows the GUI
            // toggle.
            if (switched)
            {
                return;
            }

            EnableSwitch();
        }

        private void EnableSwitch()
        {
            // OnTriggerStay fires every physics step, so this guard limits OnSwitchEnable and the
            // UI subscription to once per entry.
            if (switchEnabled)
            {
                return;
            }

            switchEnabled = true;
            OnSwitchEnable();
            // OnTriggerExit and OnDestroy unsubscribe.
            GUIController.Instance.OnTrackSwitchUiToggle += Switch;
        }

        private void Switch()
        {
            // destroy turn answer
            if (turn != null)
            {
                Destroy(turn);
            }

            if (switched)
            {
                return;
            }
            
            StartCoroutine(RotateToTarget(TargetRotation));

            // Together with the check above, this means a switch rotates at most once.
            switched = true;

            OnSwitchToggle();
        }

        private void OnDestroy()
        {
            if(!switchEnabled)
            {
                return;
            }
            GUIController.Instance.OnTrackSwitchUiToggle -= Switch;
        }

        IEnumerator RotateToTarget(Position targetRotation)
        {
            float target;
            // eulerAngles gives y between 0 and 360, while the targets are -45, 0 or 45.
            // MoveTowardsAngle compares them as angles, so a pivot already at 315 reaches -45 in
            // one step.
            Vector3 current = pivot.rotation.eulerAngles;

            switch(targetRotation)
            {
                case Position.Left:
                    target = -45;
                    break;
                case Position.Right:
                    target = 45;
                    break;
                default:
                    target = 0;
                    break;
            }

            while (current.y != target)
            {
                // The step is in degrees per second, so at the default 4 a 45-degree turn from
                // Left to Center takes about 11 seconds. MoveTowardsAngle returns the exact target
                // once it is within one step, which ends the loop.
                current.y = Mathf.MoveTowardsAngle(current.y, target, Time.deltaTime * RotationSpeed);
                pivot.rotation = Quaternion.Euler(current);
                yield return null;
            }

            ConnectedEffect.SetActive(true);
        }
    }
}
