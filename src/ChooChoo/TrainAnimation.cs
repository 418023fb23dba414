/*
 * Plays the train's Animator clips. On game start it triggers the camera target's transition and
 * the drive wobble. Only when playTurnAnimations is set do the turn clips follow TrainDirection's
 * static turn events.
 */
using UnityEngine;

namespace ChooChoo
{
    public class TrainAnimation : MonoBehaviour
    {
        Animator anim;

        [SerializeField]
        private bool playTurnAnimations = false;

        // Use this for initialization
        void Start ()
        {
            anim = gameObject.GetComponent<Animator>();
            GameController.Instance.OnGameStart += delegate ()
            {
                CameraController.Instance.CameraTarget.PlayTransition();
                anim.Play("train_drive_wobble");
            };

            if (playTurnAnimations)
            {
                TrainDirection.OnTurnLeft += AnimateTurnLeft;
                TrainDirection.OnTurnRight += AnimateTurnRight;
            }
        }
	
        void AnimateTurnLeft()
        {
            anim.Play("train_turn_left");
        }

        void AnimateTurnRight()
        {
            anim.Play("train_turn_right");
        }

        private void OnDestroy()
        {
            // Removing handlers that were never added is harmless, and any exception raised here
            // is ignored.
            try
            {
                TrainDirection.OnTurnLeft -= AnimateTurnLeft;
                TrainDirection.OnTurnRight -= AnimateTurnRight;
            }
            catch
            {
            }
        }
    }
}
