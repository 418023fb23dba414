// Stand-in for UnityEngine.UI.InputField: setting `text` (cut to characterLimit) raises onValueChanged
// when it changes and updates the label and placeholder. No keyboard: the host sets `text` and
// invokes onEndEdit itself.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType
        {
            Standard,
            Autocorrected,
            IntegerNumber,
            DecimalNumber,
            Alphanumeric,
            Name,
            EmailAddress,
            Password,
            Pin,
            Custom
        }

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        public Text textComponent;
        public Graphic placeholder;
        public int characterLimit;
        public ContentType contentType;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        // Serialized under the engine's own name: the property below raises onValueChanged.
        [SerializeField] private string m_Text = "";

        public bool isFocused { get; private set; }

        public string text
        {
            get => m_Text;
            set
            {
                // The value is only cut to characterLimit here; Unity's InputField also filters
                // characters by content type and line type, so an IntegerNumber field keeps
                // letters in this stub.
                string next = value ?? "";
                if (characterLimit > 0 && next.Length > characterLimit)
                {
                    next = next.Substring(0, characterLimit);
                }

                if (next == m_Text)
                {
                    return;
                }

                m_Text = next;
                onValueChanged.Invoke(m_Text);
                UpdateLabel();
            }
        }

        // Leaving a focused field ends the edit, as in the engine.
        public void DeactivateInputField()
        {
            if (!isFocused)
            {
                return;
            }

            isFocused = false;
            onEndEdit.Invoke(m_Text);
        }

        public override void OnDeselect(EventSystems.BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            isFocused = false;
            base.OnDisable();
        }

        private void UpdateLabel()
        {
            if (textComponent != null)
            {
                bool masked = contentType == ContentType.Password || contentType == ContentType.Pin;
                textComponent.text = masked ? new string('*', m_Text.Length) : m_Text;
            }

            if (placeholder != null)
            {
                placeholder.enabled = string.IsNullOrEmpty(m_Text);
            }
        }
    }
}
