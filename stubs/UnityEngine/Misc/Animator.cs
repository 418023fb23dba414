// Stand-in for UnityEngine.Animator, AnimatorStateInfo and StateMachineBehaviour: the animator keeps
// its parameters and the name of the last state played; nothing is animated and no state machine
// runs, so state behaviours get no calls. Its controller setting lives in [SerializeField] fields
// (Unity's names), so prefab data can fill it and Instantiate copies it.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string stateName;

        internal AnimatorStateInfo(string stateName, float normalizedTime)
        {
            this.stateName = stateName;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }
        public float length => 1f;
        public bool loop => false;
        public int shortNameHash => Animator.StringToHash(ShortName(stateName));
        public int fullPathHash => Animator.StringToHash(stateName);

        // Matches "State" or "Layer.State", as Unity's IsName does.
        public bool IsName(string name)
        {
            if (stateName == null || name == null)
            {
                return false;
            }
            return name == stateName || name == ShortName(stateName) || ShortName(name) == stateName;
        }

        public bool IsTag(string tag) => false;

        private static string ShortName(string name)
        {
            if (name == null)
            {
                return "";
            }
            int dot = name.LastIndexOf('.');
            return dot < 0 ? name : name.Substring(dot + 1);
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        private readonly HashSet<string> triggers = new HashSet<string>();
        private string currentState;
        private float stateTime;

        public float speed { get; set; } = 1f;
        [SerializeField] private RuntimeAnimatorController m_Controller;
        [SerializeField] private bool m_KeepAnimatorControllerStateOnDisable;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get => m_Controller;
            set => m_Controller = value;
        }

        public bool keepAnimatorControllerStateOnDisable
        {
            get => m_KeepAnimatorControllerStateOnDisable;
            set => m_KeepAnimatorControllerStateOnDisable = value;
        }

        public static int StringToHash(string name)
        {
            // Stable across runs (unlike string.GetHashCode).
            unchecked
            {
                int hash = (int)2166136261;
                foreach (char c in name ?? "")
                {
                    hash = (hash ^ c) * 16777619;
                }
                return hash;
            }
        }

        public void SetTrigger(string name) => triggers.Add(name);
        public void ResetTrigger(string name) => triggers.Remove(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool b) && b;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0f;
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out int i) ? i : 0;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            currentState = stateName;
            stateTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(currentState, stateTime);

        public void Rebind()
        {
            bools.Clear();
            floats.Clear();
            ints.Clear();
            triggers.Clear();
            currentState = null;
            stateTime = 0f;
        }

        // Advances the current state's time (one-second states); nothing else happens.
        public void Update(float deltaTime)
        {
            stateTime += deltaTime * speed;
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
