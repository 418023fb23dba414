/*
 * Plays a looping squash, jump and fall animation on the remove-ads icon while the object is
 * enabled, with the shadow scaling to follow it. OnEnable starts a coroutine that waits half the
 * delay and then builds a fresh DOTween sequence every delay seconds; OnDisable stops the
 * coroutine. The shadow's scale is recomputed from the icon's height on every update of the jump
 * and fall tweens.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Settings.Implementation
{
	public class RemoveAdsAnimation : MonoBehaviour
	{
		[SerializeField] private float squashTime = .5f;
		[SerializeField] private float squashScaleY = .6f;
		[SerializeField] private float squashScaleX = 1.1f;
		[SerializeField] private float squashShadowScale = 1.2f;
		[SerializeField] private float releaseTime = .02f;
		[SerializeField] private Ease jumpEase = Ease.OutQuad;
		[SerializeField] private float jumpTime = .5f;
		[SerializeField] private float jumpHeight = 50f;
		[SerializeField] private float shakeTime = 1f;
		[SerializeField] private float shakeStrength = .2f;
		[SerializeField] private Ease fallEase = Ease.OutQuad;
		[SerializeField] private float fallTime = 1f;
		[SerializeField] private float delay = 5f;
		
		[SerializeField] private Image icon;
		[SerializeField] private Image shadow;

		private float defaultYPos;
		private Coroutine animationCoroutine;

		private void Awake()
		{
			// Captured once in Awake so every jump and fall is measured from the resting height,
			// not from a mid-tween position.
			defaultYPos = icon.rectTransform.localPosition.y;
		}
		
		private void OnEnable()
		{
			animationCoroutine = StartCoroutine(Animation());
		}

		private void OnDisable()
		{
			if (animationCoroutine != null) StopCoroutine(animationCoroutine);
		}

		private IEnumerator Animation()
		{
			RectTransform rect = icon.rectTransform;
			RectTransform shadowRect = shadow.rectTransform;
			
			// Realtime waits ignore Time.timeScale, so the loop keeps its timing when the game is
			// slowed or paused.
			yield return new WaitForSecondsRealtime(delay / 2);
			
			while (true)
			{
				Sequence jumpSequence = DOTween.Sequence();
				jumpSequence.Append(rect.DOScaleY(squashScaleY, squashTime));
				jumpSequence.Join(rect.DOScaleX(squashScaleX, squashTime));
				jumpSequence.Join(shadowRect.DOScaleX(squashShadowScale, squashTime));
				jumpSequence.Append(rect.DOScale(Vector3.one, releaseTime));
				jumpSequence.Join(shadowRect.DOScale(Vector3.one, releaseTime));
				jumpSequence.Append(rect.DOLocalMoveY(defaultYPos + jumpHeight, jumpTime).SetEase(jumpEase).OnUpdate(UpdateShadowScale));
				jumpSequence.Join(rect.DOShakeScale(shakeTime, shakeStrength));
				// Append starts after the longest joined tween, so with the defaults the fall
				// begins after the 1 s shake, at 1.52 s. The whole sequence lasts 2.52 s, inside
				// the 5 s delay.
				jumpSequence.Append(rect.DOLocalMoveY(defaultYPos, fallTime).SetEase(fallEase).OnUpdate(UpdateShadowScale));
				
				yield return new WaitForSecondsRealtime(delay);
			}
		}
		
		private void UpdateShadowScale()
		{
			float heightDiff = icon.rectTransform.localPosition.y - shadow.rectTransform.localPosition.y;
			// Example: with jumpHeight 50 and the icon 25 above the shadow, diff01 is 0.5 and the
			// shadow scale is 0.75; level gives 1, a full jump gives 0.5.
			float diff01 = heightDiff / jumpHeight;
			float inverseDiff01 = 1 - diff01;
			float shadowScale01 = 0.5f + inverseDiff01 * 0.5f;
				
			Vector3 evenShadowScale = shadow.rectTransform.localScale;
			evenShadowScale.y = evenShadowScale.x = shadowScale01;
			shadow.rectTransform.localScale = evenShadowScale;
		}
	}
}
