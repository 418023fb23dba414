/*
 * Holds a direction vector and an optional next-turn object, which it hides at start. A helper
 * destroys another collider's object when that collider carries the d tag.
 */
namespace ChooChoo {
    using UnityEngine;

    public class DirectionChange : MonoBehaviour {
        const string tagName = "d";
        public Vector3 Direction;
        public GameObject NextTurn;
        // Use this for initialization
        void Start() {
            ToggleNextTurn(false);
        }

        void OnTriggerEnter(Collider other) {
        }

        void ToggleNextTurn(bool state) {
            // NextTurn is optional; nothing happens when it is unassigned.
            if (NextTurn != null) {
                NextTurn.SetActive(state);
            }
        }

        void DestroyOtherDirectionChangers(Collider other) {
            if (other.tag.Equals(tagName)) {
                Destroy(other.gameObject);
                Debug.Log("Destroyed");
            }
        }
    }
}
