/*
 * Colors the Graphic on its own object by the state of a linked toggle: the active color when on,
 * the inactive color when off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.Implementation
{
    [RequireComponent(typeof(Graphic))]
    public class ColorizedByToggle : MonoBehaviour
    {
        [SerializeField]
        private Toggle toggle;
        
        [SerializeField]
        private Color activeColor;
        
        [SerializeField]
        private Color inactiveColor;
        
        private Graphic graphic;

        private void Start()
        {
            graphic = GetComponent<Graphic>();
            // Applies the current state before subscribing, so the color already matches the
            // toggle before its first change.
            OnToggleValueChanged(toggle.isOn);
            toggle.onValueChanged.AddListener(OnToggleValueChanged);
        }
        
        private void OnDestroy()
        {
            // Removing the listener stops the toggle from calling into this destroyed component.
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }

        private void OnToggleValueChanged(bool value)
        {
            graphic.color = value ? activeColor : inactiveColor;
        }
    }
}
