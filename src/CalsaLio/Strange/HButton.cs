using DG.Tweening;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Strange
{
    /// <summary>
    /// This Button have the animation and button functions implemented
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class HButton : View, IPointerDownHandler, IPointerUpHandler
    {
        //Private Variables
        //-----------------
        private bool isInteractable;
        private Button myButton;

        public event UnityAction OnClick;
        public event UnityAction OnShow;
        public event UnityAction OnHide;

        //Protected serialized variables
        //------------------------------
        [SerializeField] protected float fadeAnimationTime = 0.5f;
        [SerializeField] protected float holdAnimationTime = 0.15f;
        [SerializeField] protected float holdAnimationScale = 1.1f;

        //Properties
        //----------

        /// <summary>
        /// This method is used to get the MyButton variable
        /// </summary>
        /// <returns>MyButton variable</returns>
        public Button MyButton => myButton ? myButton : myButton = GetComponent<Button>();

        /// <summary>
        /// This method gets the target scale from the game object
        /// Is declared as virtual because some child may vary this value.
        /// </summary>
        protected virtual Vector3 TargetScale => Vector3.one;

        /// <summary>
        /// This Method sets the value to myButton and gets the isInteractable from the MyButton
        /// </summary>
        protected override void Awake()
        {
            // The value is captured before any Show or Hide runs, because Hide forces interactable
            // to false and OnShowCompletedHandler restores this cached state.
            isInteractable = MyButton.interactable;
            base.Awake();
        }

        /// <summary>
        /// -> Add the trigger click method as listener to the button
        /// On Enable is declared as virtual because some child should overload it and make more checks in MyButton
        /// </summary>
        protected virtual void OnEnable()
        {
            // Paired with the removal in OnDisable so a button that is disabled and re-enabled
            // never holds two TriggerClick listeners.
            MyButton.onClick.AddListener(TriggerClick);
        }

        /// <summary>
        /// -> remove the trigger click as listener from the button
        /// On Disable is declared as virtual because some child should overload it and make more checks in MyButton
        /// </summary>
        protected virtual void OnDisable()
        {
            MyButton.onClick.RemoveListener(TriggerClick);
        }

        /// <summary>
        /// This method is used to Disable the button
        /// It change the isInteractable and the buttons interactable
        /// </summary>
        public virtual void DisableButton()
        {
            // The cached flag is updated too, so a later Show completion keeps the button disabled
            // instead of restoring the old state.
            isInteractable = false;
            MyButton.interactable = false;
        }

        /// <summary>
        /// This method ist used to Enable the button
        /// It change the isInteractable and the buttons interactable
        /// </summary>
        public virtual void EnableButton()
        {
            isInteractable = true;
            MyButton.interactable = true;
        }

        /// <summary>
        /// This method sets the color of the button into the button variables colors
        /// </summary>
        /// <param name="colors">New Color of the button</param>
        public void SetButtonColors(ColorBlock colors)
        {
            MyButton.colors = colors;
        }

        /// <summary>
        /// This method invokes the Dispatch method from the unity event extension at on click event
        /// When no other touches are on the screen
        /// </summary>
        public void TriggerClick()
        {
            // A click that lands while two or more fingers touch the screen is ignored; with zero
            // or one touch it is dispatched.
            if (Input.touchCount <= 1)
                OnClick.Dispatch();
        }

        /// <summary>
        /// This Method shows the button.
        /// -> Set the game objects active state to true
        /// -> Kills all leftover animations
        /// -> Starts the scale increase animation and adds an on completed task to it
        /// -> If should animate is set to false it completes the animation instantly.
        /// </summary>
        /// <param name="delay">set if it have a delay to start its animation. Default 0</param>
        /// <param name="shouldAnimate">sets if the appear should have an animation</param>
        /// <returns>animations Time</returns>
        public virtual float Show(float delay = 0, bool shouldAnimate = true)
        {
            gameObject.SetActive(true);

            // Any running show, hide or hold tween on this transform is stopped first so two scale
            // tweens never fight over the same scale.
            transform.DOKill();

            // SetUpdate(true) runs the tween on unscaled time, so the button still animates when
            // Time.timeScale is zero.
            var sequence = ScaleAnimating(TargetScale, fadeAnimationTime)
                .SetDelay(delay)
                .OnComplete(OnShowCompletedHandler)
                .SetEase(Ease.OutBack)
                .SetUpdate(true);

            // Completing at once jumps to the end state and fires OnShowCompletedHandler in the
            // same call.
            if (!shouldAnimate)
                sequence.Complete();

            // The returned duration includes the delay, e.g. delay 0.2 with fadeAnimationTime 0.5
            // gives 0.7.
            return sequence.Duration();
        }

        /// <summary>
        /// Animates button close function
        /// </summary>
        /// <param name="shouldAnimate">If false button instantly closes</param>
        /// <returns>Animation duration</returns>
        public float Hide(bool shouldAnimate)
        {
            return Hide(0, shouldAnimate);
        }

        /// <summary>
        /// This Method hides the button.
        /// -> Kills all leftover animations
        /// -> Starts the scale decrease animation and adds an on completed task to it
        /// -> If should animate is set to false it completes the animation instantly.
        /// </summary>
        /// <param name="delay">set if it have a delay to start its animation. Default 0</param>
        /// <param name="shouldAnimate">sets if the hide button should have an animation</param>
        /// <returns>animations Time</returns>
        public virtual float Hide(float delay = 0, bool shouldAnimate = true)
        {
            // Input is blocked right away so the button cannot be clicked while it shrinks; it
            // stays blocked until a later Show completes.
            MyButton.interactable = false;

            transform.DOKill();

            var sequence = ScaleAnimating(Vector3.zero, fadeAnimationTime)
                .SetDelay(delay)
                .OnComplete(OnHideCompleteHandler)
                .SetEase(Ease.InBack)
                .SetUpdate(true);

            // Without animation the object is deactivated and OnHide fires before this method
            // returns.
            if (!shouldAnimate)
                sequence.Complete();

            return sequence.Duration();
        }

        /// <summary>
        /// This method starts the on holding button animation once the button is pressed
        /// -> Verify if the MyButton is interactable
        /// -> Starts the animation of increasing the scale of the button
        /// </summary>
        /// <param name="eventData">Pointer event data</param>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // The hold scale is relative to TargetScale, e.g. 1 × 1.1 gives 1.1 for the default
            // values.
            if (MyButton.interactable)
                ScaleAnimating(TargetScale * holdAnimationScale, holdAnimationTime)
                    .SetEase(Ease.OutBack);
        }

        /// <summary>
        /// This method stops the on holding button animation once the pointer exits the button
        /// -> Verify if the MyButton is interactable
        /// -> Starts the animation of decreasing the scale of the button
        /// </summary>
        /// <param name="eventData">Pointer event data</param>
        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (MyButton.interactable)
                ScaleAnimating(TargetScale, holdAnimationTime)
                    .SetEase(Ease.InBack);
        }

        /// <summary>
        /// This method changes the gameObject local scale
        /// </summary>
        /// <param name="scale">New scale vector</param>
        /// <param name="duration">Animation duration</param>
        /// <returns>Animation Tween</returns>
        protected Tween ScaleAnimating(Vector3 scale, float duration)
        {
            return transform
                .DOScale(scale, duration)
                .SetUpdate(true);
        }

        /// <summary>
        /// This method is the OnComplete event from the button show animation
        /// It reverts the isInteractable variable into the MyButton, and dispatch the OnShow variable
        /// </summary>
        protected void OnShowCompletedHandler()
        {
            // Restores the interactable state cached in Awake, EnableButton or DisableButton,
            // undoing the block set by Hide.
            MyButton.interactable = isInteractable;
            OnShow.Dispatch();
        }

        /// <summary>
        /// This method is the OnComplete event from the button hide animation
        /// It deactivates the game object button is attached, and dispatch the OnHide variable
        /// </summary>
        protected void OnHideCompleteHandler()
        {
            // Deactivating runs OnDisable, which removes the click listener until the object is
            // shown again.
            gameObject.SetActive(false);
            OnHide.Dispatch();
        }
    }
}
