/*
 * Shows a message by playing the HighScoreShow animation on a serialized animator; the
 * parameterless Show passes DefaultMessage along.
 */
namespace ChooChoo {
    using UnityEngine;

    public class DynamicMessage : MonoBehaviour {
        public string DefaultMessage = "HIGH SCORE";

        [SerializeField]
        private Animator anim;

        // Use this for initialization
        private void Start() {
        }

        public void Show() {
            Show(DefaultMessage);
        }

        public void Show(string msg) {
            anim.Play("HighScoreShow");
        }
    }
}
