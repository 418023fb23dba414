/*
 * Reports whether the train may turn. It raises OnCanTurn or OnCantTurn on every assignment,
 * driven by trigger contacts and by enable and disable.
 */
using System;
using UnityEngine;

namespace ChooChoo
{
    public class TurnDetector : MonoBehaviour
    {
        public Action OnCantTurn;
        public Action OnCanTurn;

        private const string TurnAllowedTag = "y";

        /// <summary>
        /// Caches this object's Transform in a field that hides Component.transform.
        /// </summary>
        private Transform transform;

        private bool _canTurn;

        public bool CanTurn
        {
            get
            {
                // Reads the position and ignores the stored flag: true only while x is strictly
                // inside the rails. With DistanceBetweenRails 2, x 1.5 gives true and x 2 gives
                // false.
                return transform.position.x < Settings.Instance.DistanceBetweenRails &&
                       transform.position.x > -Settings.Instance.DistanceBetweenRails;
            }
            private set
            {
                // Fires on every assignment, even when the value is unchanged, and then stores it
                // in _canTurn.
                if (value && OnCanTurn != null)
                {
                    OnCanTurn();
                }
                else if (!value && OnCantTurn != null)
                {
                    OnCantTurn();
                }
                _canTurn  = value;

            }
        }

        private void Awake()
        {
            transform = gameObject.GetComponent<Transform>();
            CanTurn = false;
        }

        private void OnEnable()
        {
            CanTurn = false;
        }

        private void OnDisable()
        {
            CanTurn = false;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Only a collider tagged "y" allows a turn. Touching any other collider raises
            // OnCantTurn.
            if (other.tag.Equals(TurnAllowedTag))
            {
                CanTurn = true;
            }
            else
            {
                CanTurn = false;
            }
        }
	}
}
