// Stand-in for UnityEngine.UI.Toggle and ToggleGroup: isOn raises onValueChanged only when it
// changes; a click or submit flips it when interactable; a group keeps at most one toggle on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public Graphic graphic;
        public ToggleEvent onValueChanged = new ToggleEvent();

        // Serialized under the engine's own names: the properties below have side effects.
        [SerializeField] private bool m_IsOn;
        [SerializeField] private ToggleGroup m_Group;

        public bool isOn
        {
            get => m_IsOn;
            set => Set(value, true);
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            Set(value, false);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                Flip();
            }
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Flip();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            JoinGroup();
            ShowState();
        }

        // The group is remembered, only left while disabled.
        protected override void OnDisable()
        {
            if (m_Group != null)
            {
                m_Group.UnregisterToggle(this);
            }

            base.OnDisable();
        }

        private void JoinGroup()
        {
            if (m_Group == null || !IsActive())
            {
                return;
            }

            m_Group.RegisterToggle(this);
            if (m_IsOn)
            {
                m_Group.NotifyToggleOn(this);
            }
        }

        private void Flip()
        {
            if (IsActive() && IsInteractable())
            {
                isOn = !isOn;
            }
        }

        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
            {
                return;
            }

            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
            {
                // A group that does not allow switching off keeps its last toggle on.
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this, sendCallback);
                }
            }

            ShowState();
            if (sendCallback)
            {
                onValueChanged.Invoke(m_IsOn);
            }
        }

        private void ShowState()
        {
            if (graphic != null)
            {
                // The change is always instant here. Unity's Toggle fades the graphic over a short
                // time unless its toggleTransition is None.
                graphic.CrossFadeAlpha(m_IsOn ? 1f : 0f, 0f, true);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;

        private readonly List<Toggle> toggles = new List<Toggle>();

        public void RegisterToggle(Toggle toggle)
        {
            if (!toggles.Contains(toggle))
            {
                toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            toggles.Remove(toggle);
        }

        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            if (!toggles.Contains(toggle))
            {
                throw new ArgumentException($"Toggle {toggle} is not part of ToggleGroup {this}");
            }

            foreach (Toggle other in toggles.ToList())
            {
                if (other == toggle)
                {
                    continue;
                }

                if (sendCallback)
                {
                    other.isOn = false;
                }
                else
                {
                    other.SetIsOnWithoutNotify(false);
                }
            }
        }

        public bool AnyTogglesOn()
        {
            return toggles.Any(toggle => toggle.isOn);
        }

        // With switching off not allowed, a group with no toggle on turns its first toggle on.
        protected override void Start()
        {
            base.Start();
            // Here the check runs only in Start and only fixes a group with no toggle on. Unity's
            // ToggleGroup runs it on enable too, and when several toggles are on it turns off all
            // but the first.
            if (!allowSwitchOff && toggles.Count > 0 && !AnyTogglesOn())
            {
                toggles[0].isOn = true;
            }
        }
    }
}
