/*
 * After a delay started by Destroy, deactivates this object's direct children and destroys the
 * object; if the game is over when the wait ends, it waits again instead.
 */
namespace ChooChoo {
    using System.Collections;
    using UnityEngine;

    public class DelayedDestroyer : MonoBehaviour {
        public float SecondsToDestroy = 2f;
        WaitForSeconds wait;
        public void Destroy() {
            StartCoroutine(DestroyAfterDelay());
        }
        IEnumerator DestroyAfterDelay() {
            // The wait is created once, so SecondsToDestroy changes made after the first run are
            // ignored.
            if (wait == null) wait = new WaitForSeconds(SecondsToDestroy);
            yield return wait;
            if (GameController.Instance.IsGameOver) {
                Destroy();
            } else {
                PoolObjects();
            }
        }

        void PoolObjects() {
            foreach (Transform item in transform)
                item.gameObject.SetActive(false);
            Destroy(this.gameObject);
        }
    }
}
