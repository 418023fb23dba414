/*
 * Turns a toggle into a sliding switch with a handle. Setup places the handle instantly, and every
 * later value change slides it with animation through HToggle's ClickHandler. Holding the pointer
 * down starts a per-frame loop that, once the pointer has left the switch, sets the value to
 * whichever side the pointer is on.
 */
using System.Collections;
using DG.Tweening;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace CalsaLio.Strange
{
    public class HSwitch : HToggle, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField] private RectTransform handle;
        [SerializeField] private bool inverted;

        private Coroutine inputCoroutine;
        private float handleMoveDuration = 0.2f;

        private bool isInputInsideToggle;

        /// <summary>
        /// Pinning both horizontal anchors to one value lets MoveSequence slide the handle by
        /// tweening anchor x alone; when no handle is assigned, one named "Handle" is looked up
        /// through FindDeepChild.
        /// </summary>
        protected override void Awake()
        {
            if (!handle)
                handle = transform.FindDeepChild("Handle") as RectTransform;

            handle.anchorMin = new Vector2(0.5f, handle.anchorMin.y);
            handle.anchorMax = new Vector2(0.5f, handle.anchorMax.y);

            base.Awake();
        }

        public override void Setup(bool value)
        {
            base.Setup(value);
            MoveToggle(value, false);
        }

        protected override void ClickHandler(bool value)
        {
            base.ClickHandler(value);
            MoveToggle(value, true);
        }

        /// <summary>
        /// A press enlarges the handle to 1.3 and starts drag tracking; OnPointerUp restores scale
        /// 1 and stops the tracking.
        /// </summary>
        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            handle
                .DOScale(1.3f, 0.2f)
                .SetUpdate(true);

            StartInputCoroutine();
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            handle
                .DOScale(1f, 0.2f)
                .SetUpdate(true);

            StopInputCoroutine();
        }

        /// <summary>
        /// Any earlier loop is stopped first, so only one ProcessInput runs at a time.
        /// </summary>
        private void StartInputCoroutine()
        {
            StopInputCoroutine();

            inputCoroutine = StartCoroutine(ProcessInput());
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            isInputInsideToggle = true;
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            isInputInsideToggle = false;
        }

        /// <summary>
        /// Acts only while the pointer is outside the switch, flipping the value whenever the
        /// pointer's side of the switch center differs from the handle's side. Example, not
        /// inverted: isOn false puts the handle left; a pointer right of center gives
        /// isPointerOnRight true, so isOn becomes true.
        /// </summary>
        private IEnumerator ProcessInput()
        {
            var toggleTransform = transform;

            while (HInput.IsInputPressed())
            {
                if (!isInputInsideToggle)
                {
                    var isPointerOnRight = HInput.GetInputPosition().x >= toggleTransform.position.x;
                    var isHandleOnRight = inverted ? !Toggle.isOn : Toggle.isOn;

                    if (isPointerOnRight != isHandleOnRight)
                        Toggle.isOn = !Toggle.isOn;
                }

                yield return null;
            }

            inputCoroutine = null;
        }

        private void StopInputCoroutine()
        {
            if (inputCoroutine == null)
                return;

            StopCoroutine(inputCoroutine);
            inputCoroutine = null;
        }

        /// <summary>
        /// inverted mirrors only the handle position, while MoveComplete still gets the raw value.
        /// Anchor x 0.95 is the right end and 0.05 the left. Without animation, both sequences are
        /// completed at once, which snaps the handle to its end state.
        /// </summary>
        private void MoveToggle(bool value, bool useAnimation)
        {
            var endValue = value;

            if (inverted)
                endValue = !endValue;

            var endX = endValue ? 0.95f : 0.05f;

            var moveSequence = MoveSequence(endX)
                .SetEase(Ease.InCubic)
                .OnComplete(() => MoveComplete(value))
                .Play();

            var scaleSequence = ScaleSequence();

            if (!useAnimation)
            {
                moveSequence.Complete();
                scaleSequence.Complete();
            }
            else
            {
                moveSequence.Play();
                scaleSequence.Play();
            }
        }

        /// <summary>
        /// Child 0 is shown when on and child 1 when off, so the handle needs at least two
        /// children.
        /// </summary>
        private void MoveComplete(bool value)
        {
            handle.GetChild(0).gameObject.SetActive(value);
            handle.GetChild(1).gameObject.SetActive(!value);
        }

        private Sequence MoveSequence(float endValue)
        {
            var sequnce = DOTween.Sequence();

            sequnce.Insert(0, handle
                .DOAnchorMin(new Vector2(endValue, handle.anchorMin.y), handleMoveDuration));

            sequnce.Insert(0, handle
                .DOAnchorMax(new Vector2(endValue, handle.anchorMax.y), handleMoveDuration));

            sequnce.SetUpdate(true);

            return sequnce;
        }

        /// <summary>
        /// With handleMoveDuration 0.2, the handle shrinks to 0.7 in 0.03 s, holds for 0.14 s and
        /// regrows in 0.03 s, matching the 0.2 s slide.
        /// </summary>
        private Sequence ScaleSequence()
        {
            var sequnce = DOTween.Sequence();

            sequnce.Append(handle
                .DOScale(0.7f, handleMoveDuration * 0.15f));

            sequnce.Append(handle
                .DOScale(0.7f, handleMoveDuration * 0.7f));

            sequnce.Append(handle
                .DOScale(1f, handleMoveDuration * 0.15f));

            sequnce.SetUpdate(true);

            return sequnce;
        }
    }
}
