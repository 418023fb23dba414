/*
 * Shows a window with one item icon and spins two rosette decorations in opposite directions while
 * it is open. SetIcon assigns the sprite and activates the object. OnShow starts an endlessly
 * looping DOTween sequence, and OnHide kills it, so the tween exists only between those two hooks.
 */
using UnityEngine;
using UnityEngine.UI;
using CalsaLio.Windows;
using DG.Tweening;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    [RequireComponent(typeof(CanvasGroup))]
    public class RetentionBonusWindow : Window
    {
        [SerializeField] private Image itemIcon;
        [SerializeField] private Transform rightRosetteTransform;
        [SerializeField] private Transform leftRosetteTransform;
        /// <summary>
        /// Seconds per full turn. With the default of 10 and a linear ease, each rosette turns 36
        /// degrees per second.
        /// </summary>
        [SerializeField] private float rosettesAngularLoopDuration = 10f;

        private Sequence rosettesSequence;
        private readonly Vector3 fullLapRotationValue = new Vector3(0, 0, 360);

        public void SetIcon(Sprite icon)
        {
            itemIcon.sprite = icon;
            gameObject.SetActive(true);
        }

        protected override void OnShow()
        {
            StartAnimations();
        }

        private void StartAnimations()
        {
            rosettesSequence = DOTween.Sequence();
            // Both tweens add 360 degrees about local Z to the current angle. Join runs the left
            // one in parallel and in the opposite direction, and SetLoops(-1) repeats the lap
            // without end.
            rosettesSequence
                .Append(rightRosetteTransform.DOBlendableLocalRotateBy(fullLapRotationValue, 
                    rosettesAngularLoopDuration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear))
                .Join(leftRosetteTransform.DOBlendableLocalRotateBy(fullLapRotationValue * -1f, 
                    rosettesAngularLoopDuration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear))
                .SetLoops(-1);
                
            rosettesSequence.Play();
        }

        protected override void OnHide()
        {
            // The null check lets OnHide run before any show, or twice in a row. Clearing the
            // reference makes the second call do nothing.
            if (rosettesSequence != null)
            {
                rosettesSequence.Kill();
                rosettesSequence = null;
            }
        }
    }
}
