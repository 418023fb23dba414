/*
 * Exposes the show and hide events of a serialized HButton as this view's own events, so
 * subscribers attach to that button without holding a reference to it.
 */
using CalsaLio.Strange;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class CustomizationItemReadyInfo : View
    {
        [SerializeField] private HButton targetButton;

        public event UnityAction OnButtonShow
        {
            add => targetButton.OnShow += value;
            remove => targetButton.OnShow -= value;
        }

        public event UnityAction OnButtonHide
        {
            add => targetButton.OnHide += value;
            remove => targetButton.OnHide -= value;
        }
    }
}
