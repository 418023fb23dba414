/*
 * When a Player-tagged collider enters this trigger, calls Train.OnTunnelExit, then toggles
 * particles on any train skin under the player's first child animator and plays the configured
 * animation on that animator.
 */
namespace ChooChoo {
    using UnityEngine;

    public class CameraTunnelTrigger : MonoBehaviour {
        public string AnimationToPlay = "train_drive_wobble";

        private void OnTriggerEnter(Collider other) {
            if (!other.tag.Equals("Player")) {
                return;
            }
            Train.OnTunnelExit();
            Animator anim = other.gameObject.GetComponentInChildren<Animator>();
            if (anim == null) {
                Debug.Log ("No animator found on train");
                return;
            }
            TrainSkin skin = anim.gameObject.GetComponentInChildren<TrainSkin>();
            if (skin != null) skin.ToggleParticles();
            anim.Play(AnimationToPlay);
        }
    }
}
