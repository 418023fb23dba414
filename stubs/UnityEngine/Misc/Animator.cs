// Stand-in for UnityEngine.Animator, AnimatorStateInfo and StateMachineBehaviour: the animator keeps
// its parameters and the name of the last state played; nothing is animated and no state machine
// runs, so state behaviours get no calls. Its controller setting lives in [SerializeField] fields
// (Unity's names), so prefab data can fill it and Instantiate copies it.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }

    public class Animator : Behaviour
    {
        private readonly HashSet<string> triggers = new HashSet<string>();
        private string currentState;
        private float stateTime;

        public float speed { get; set; } = 1f;
        [SerializeField] private bool m_KeepAnimatorControllerStateOnDisable;

        public bool keepAnimatorControllerStateOnDisable
        {
            get => m_KeepAnimatorControllerStateOnDisable;
            set => m_KeepAnimatorControllerStateOnDisable = value;
        }

        public void SetTrigger(string name) => triggers.Add(name);

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            currentState = stateName;
            stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
