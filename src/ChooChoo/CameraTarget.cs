/*
 * Moves this object after each frame's updates so that its z matches the followed transform and
 * its x is a third of that transform's x, while it keeps its starting y; it also plays a camera
 * transition animation on request.
 */
namespace ChooChoo {
    using UnityEngine;

    public class CameraTarget : MonoBehaviour {

        private Animator anim;
        private Vector3 currentPosition;
        public Transform ToFollow;
        private Transform transform;

        // Use this for initialization
        private void Start() {
            this.transform = gameObject.GetComponent<Transform>();
            this.currentPosition = this.transform.position;
            this.anim = gameObject.GetComponentInChildren<Animator>();
        }

        // Update is called once per frame
        private void LateUpdate() {
            this.currentPosition.z = this.ToFollow.position.z;
            // Dividing by three damps sideways motion: a target at x = 6 puts this object at x =
            // 2.
            this.currentPosition.x = this.ToFollow.position.x/3f;
            this.transform.position = this.currentPosition;
        }

        public void PlayTransition() {
            this.anim.Play("CameraTransition");
        }
    }
}
