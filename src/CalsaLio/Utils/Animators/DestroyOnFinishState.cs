using UnityEngine;

namespace CalsaLio.Utils.Animators
{
    /// <summary>
    /// This class use the Exit State method from Unity to destroy the Animator Game Object once the animator is finished.
    ///  Dependence on the Game Object that is using this Behaiour.
    /// </summary>
    public class DestroyOnFinishState : StateMachineBehaviour
    {
        /// <summary>
        /// Destroy the object once it leaves the exit state from animation.
        /// </summary>
        /// <param name="animator">Animator used as reference</param>
        /// <param name="stateInfo">State used as reference</param>
        /// <param name="layerIndex">layer that the following state belongs to</param>
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Destroys the whole object carrying the Animator as soon as any state with this
            // behaviour is exited.
            Destroy(animator.gameObject);
        }
    }
}
