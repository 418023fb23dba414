// Stand-in for UnityEngine.UI.Slider and Scrollbar: keep the value (clamped, rounded when asked)
// and raise onValueChanged when it changes. No handle is moved.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        // Serialized under the engine's own names: the properties below re-clamp the value.
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] private float m_Value;

        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue
        {
            get => m_MinValue;
            set
            {
                m_MinValue = value;
                Set(m_Value, true);
            }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set
            {
                m_MaxValue = value;
                Set(m_Value, true);
            }
        }

        public bool wholeNumbers
        {
            get => m_WholeNumbers;
            set
            {
                m_WholeNumbers = value;
                Set(m_Value, true);
            }
        }

        public float value
        {
            get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value;
            set => Set(value, true);
        }

        public float normalizedValue
        {
            get => Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, value);
            set => this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value);
        }

        public void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        private void Set(float input, bool sendCallback)
        {
            float clamped = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers)
            {
                clamped = Mathf.Round(clamped);
            }

            if (m_Value == clamped)
            {
                return;
            }

            m_Value = clamped;
            if (sendCallback)
            {
                onValueChanged.Invoke(clamped);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float>
        {
        }

        // Serialized under the engine's own names: the properties below clamp and step.
        [SerializeField] private float m_Value;
        [SerializeField] private float m_Size = 0.2f;
        [SerializeField] private int m_NumberOfSteps;

        public ScrollEvent onValueChanged = new ScrollEvent();

        public float value
        {
            get => m_NumberOfSteps > 1 ? Mathf.Round(m_Value * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1) : m_Value;
            set => Set(value, true);
        }

        public float size
        {
            get => m_Size;
            set => m_Size = Mathf.Clamp01(value);
        }

        public int numberOfSteps
        {
            get => m_NumberOfSteps;
            set
            {
                m_NumberOfSteps = value;
                Set(m_Value, true);
            }
        }

        public void SetValueWithoutNotify(float input)
        {
            Set(input, false);
        }

        private void Set(float input, bool sendCallback)
        {
            float previous = value;
            m_Value = Mathf.Clamp01(input);
            if (sendCallback && previous != value)
            {
                onValueChanged.Invoke(value);
            }
        }
    }
}
