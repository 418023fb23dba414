/*
 * When a collider leaves this trigger, it runs the OnExit subscribers, including SetCurrentBlock
 * added in Start, then increments DistanceController's distance. If the game has started, it also
 * hides OccludedParent. SetCurrentBlock records the parent BlockWorld as GameController's
 * CollisionBlock.
 */
using UnityEngine;

namespace ChooChoo
{
    public class RailTrigger : MonoBehaviour
    {
        private BlockWorld block;

        public GameObject OccludedParent;

        public delegate void Exiting();

        public Exiting OnExit;
        public float DestroyAfter = 2f;

        private void Start()
        {
            block = gameObject.GetComponentInParent<BlockWorld>();

            OnExit += SetCurrentBlock;
        }

        private void OnTriggerExit(Collider other)
        {
            if (OnExit != null)
            {
                OnExit();
            }

            DistanceController.Instance.IncrementDistance();

            if (OccludedParent != null && GameController.Instance.IsGameStarted)
            {
                OccludedParent.SetActive(false);
            }
        }

        private void OnDestroy()
        {
            OnExit -= SetCurrentBlock;
        }

        private void SetCurrentBlock()
        {
            if (block == null)
            {
                // Pauses the editor when no parent BlockWorld was found; the assignment below
                // still runs with null.
                Debug.Break();
            }

            GameController.Instance.CollisionBlock = block;
        }
    }
}
