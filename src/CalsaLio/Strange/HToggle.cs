/*
 * Wraps a Unity Toggle: while the object is enabled, each value change of the Toggle is forwarded
 * as the OnClick event carrying the new value.
 */
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Base class for toggle view
    /// </summary>
    [RequireComponent(typeof(Toggle))]
    public class HToggle : View
    {
        public event UnityAction<bool> OnClick;

        private Toggle toggle;
        protected Toggle Toggle => toggle ? toggle : toggle = GetComponent<Toggle>();

        private void OnEnable()
        {
            Toggle.onValueChanged.AddListener(ClickHandler);
        }

        private void OnDisable()
        {
            Toggle.onValueChanged.RemoveListener(ClickHandler);
        }

        protected virtual void ClickHandler(bool value)
        {
            OnClick.Dispatch(value);
        }

        /// <summary>
        /// Assigning isOn fires onValueChanged, and so ClickHandler, only when the value actually
        /// changes.
        /// </summary>
        public virtual void Setup(bool value)
        {
            Toggle.isOn = value;
        }
    }
}
