/*
 * Plays a left or right turn animation with a matching spark object each time the
 * TrainConductorCar on the same GameObject reports its last turn.
 */
using UnityEngine;

namespace ChooChoo
{
    public class TurnAnimationController : MonoBehaviour
    {
        [SerializeField]
        private string turnLeftAnimationName;
        [SerializeField]
        private string turnRightAnimationName;
        [SerializeField]
        private Animator anim;

        [SerializeField]
        private GameObject iskryRight;
        [SerializeField]
        private GameObject iskryLeft;

        TrainConductorCar trainCar;

        private void Start()
        {
            // The TrainConductorCar must sit on this same GameObject, or this lookup returns null
            // and the subscription fails.
            trainCar = gameObject.GetComponent<TrainConductorCar>();
            trainCar.OnLastTurn += PlayTurnAnimation;
        }

        private void PlayTurnAnimation(Position turnDirection)
        {
            // Only Position.Left picks the left animation. Every other value, not just Right,
            // plays the right turn.
            if (turnDirection.Equals(Position.Left))
            {
                ShowIskryLeft();
                anim.Play(turnLeftAnimationName);
            }
            else
            {
                ShowIskryRight();
                anim.Play(turnRightAnimationName);
            }
        }

		private void OnDestroy()
		{
            trainCar.OnLastTurn -= PlayTurnAnimation;
		}

        /// <summary>
        /// Returns early when no spark object is assigned, but the animation still plays.
        /// </summary>
        private void ShowIskryRight()
        {
            if (iskryRight == null)
                return;

            // Switching the object off and on again restarts it even if it is still active from
            // the previous turn.
            iskryRight.SetActive(false);
            iskryRight.SetActive(true);
        }

        private void ShowIskryLeft()
        {
            if (iskryLeft == null)
                return;

            iskryLeft.SetActive(false);
            iskryLeft.SetActive(true);
        }
	}
}
