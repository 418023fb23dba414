// Stand-in for TMPro.TMP_InputField: setting `text` (cut to characterLimit) raises onValueChanged
// when it changes and updates the label and placeholder. No keyboard: the host sets `text` and
// invokes onEndEdit itself; onValidateInput is kept for callers but not run on `text`.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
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

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class SelectionEvent : UnityEvent<string>
        {
        }

        public TMP_Text textComponent;
        public Graphic placeholder;
        public int characterLimit;
        public ContentType contentType;
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public SelectionEvent onSelect = new SelectionEvent();
        public SelectionEvent onDeselect = new SelectionEvent();

        // Serialized under the engine's own name: the property below raises onValueChanged.
        [SerializeField] private string m_Text = "";

        private int caret;

        public OnValidateInput onValidateInput { get; set; }

        public bool isFocused { get; private set; }

        public string text
        {
            get => m_Text;
            set
            {
                // The value is only cut to characterLimit here; TextMesh Pro's field also filters
                // the characters by content type, so an IntegerNumber field keeps letters in this
                // stub.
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
                caret = Mathf.Min(caret, m_Text.Length);
                onValueChanged.Invoke(m_Text);
                UpdateLabel();
            }
        }

        /// <summary>
        /// Focus is set at once here, so isFocused is true straight after the call; TextMesh Pro's
        /// field only activates on its next update.
        /// </summary>
        public void ActivateInputField()
        {
            if (IsActive() && IsInteractable())
            {
                isFocused = true;
                caret = m_Text.Length;
            }
        }

        // Leaving a focused field ends the edit, as in the engine.
        public void DeactivateInputField(bool clearSelection = false)
        {
            // clearSelection is never read in this stub, unlike TextMesh Pro, which acts on it
            // while deactivating.
            if (!isFocused)
            {
                return;
            }

            isFocused = false;
            onEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            onSelect.Invoke(m_Text);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
            onDeselect.Invoke(m_Text);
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
