/*
 * Bottom bar button that switches between a customization icon and a retention bonus icon. Callers
 * report the bonus state through SetBonusSecondsLeft or TrySetBonusToCollect. Only a real change
 * of state starts a DOTween sequence. The sequence shrinks the button to zero, swaps the icon at
 * that midpoint and grows it back, and the button is not interactable until the sequence finishes.
 * OnEnableView fires on every enable so a listener can refresh the state.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.GameplayUI.BottomMenu
{
	[RequireComponent(typeof(UnityEngine.UI.Button))]
	public class CustomizationButton : Utils.GameplayUIButton
	{
		public event UnityAction OnEnableView;
		
		[SerializeField]
		private Image customizationImage = default;

		[SerializeField]
		private Image retentionBonusImage = default;

		[SerializeField]
		private float changingStateAnimationDuration = 0.5f;

		private Sequence changingStateAnimationSequence;
		private bool isBonusToCollect;

		protected override void Awake()
		{
			base.Awake();
			// Starts on the customization icon to match the initial no-bonus state.
			ShowCustomizationIcon();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			OnEnableView.Dispatch();
		}

		/// <summary>
		/// Zero seconds left means the bonus is ready; any other value, negatives included, shows
		/// the customization icon.
		/// </summary>
		public void SetBonusSecondsLeft(int seconds)
		{
			TrySetBonusToCollect(seconds == 0);
		}
		
		public void TrySetBonusToCollect(bool isToCollect)
		{
			if (isToCollect && !isBonusToCollect)
			{
				isBonusToCollect = true;
				PlayChangingStateAnimation(ShowRetentionBonusIcon);
			}
			else if (!isToCollect && isBonusToCollect)
			{
				isBonusToCollect = false;
				PlayChangingStateAnimation(ShowCustomizationIcon);
			}
		}

		private void PlayChangingStateAnimation(UnityAction onComplete)
		{
			// Kill(true) completes the running sequence before killing it, so an interrupted swap
			// finishes its icon change instead of being left half-scaled.
			StopChangingStateAnimation();

			// Each half takes half the duration: the default of 0.5 gives 0.25 s to shrink and
			// 0.25 s to grow back.
			float animationChunkDuration = changingStateAnimationDuration / 2;
			MyButton.interactable = false;

			changingStateAnimationSequence = DOTween.Sequence();
			changingStateAnimationSequence.Append(
				transform
					.DOScale(Vector3.zero, animationChunkDuration)
					.SetEase(Ease.InBack)
					.OnComplete(() => { onComplete.Invoke(); }));
			changingStateAnimationSequence.Append(
				transform.DOScale(Vector3.one, animationChunkDuration)
					.SetEase(Ease.OutBack).OnComplete(() => { MyButton.interactable = true; }));

			changingStateAnimationSequence.Play();
		}

		private void ShowCustomizationIcon()
		{
			customizationImage.gameObject.SetActive(true);
			retentionBonusImage.gameObject.SetActive(false);
		}

		private void ShowRetentionBonusIcon()
		{
			customizationImage.gameObject.SetActive(false);
			retentionBonusImage.gameObject.SetActive(true);
		}

		private void StopChangingStateAnimation()
		{
			if (changingStateAnimationSequence != null)
			{
				changingStateAnimationSequence.Kill(true);
				changingStateAnimationSequence = null;
			}
		}
	}
}
