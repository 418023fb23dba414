/*
 * Destroys its own object DestroyDelay seconds after each enable, scheduling the call by name
 * through Invoke.
 */
namespace ChooChoo {
    using UnityEngine;

    public class DestroyItselfAfterDelay : MonoBehaviour {
        public float DestroyDelay = 2f;

        private void OnEnable() {
            Invoke("DestroyAfterDelay", DestroyDelay);
        }

        private void DestroyAfterDelay() {
            Destroy(gameObject);
        }
    }
}
