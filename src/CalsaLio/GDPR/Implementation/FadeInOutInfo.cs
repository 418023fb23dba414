/*
 * Collapses a RectTransform to zero height and grows it back with DOTween size tweens. Awake
 * records the starting size as the open size and collapses the panel at once, so it starts closed.
 * FadeIn activates the panel and grows it; FadeOut shrinks it and deactivates it when the tween
 * completes.
 */
using DG.Tweening;
using CalsaLio.Utils.Extensions;
using UnityEngine;

namespace CalsaLio.GDPR.Implementation
{
	public class FadeInOutInfo : MonoBehaviour
	{
		[SerializeField] private float fadeDuration = 0.5f;
		
		private Vector2 sizeDeltaOn;
		private Vector2 sizeDeltaOff;
		private RectTransform rectTransform;
		private Tweener tweener;

		private void Awake()
		{
			rectTransform = GetComponent<RectTransform>();
			sizeDeltaOn = rectTransform.sizeDelta;
			sizeDeltaOff = rectTransform.sizeDelta.Modify(null, 0);
			rectTransform.sizeDelta = sizeDeltaOff;
		}

		public void FadeIn()
		{
			// Killing with completion lets a pending FadeOut finish and run its deactivate
			// callback first, so the SetActive(true) that follows is not undone later.
			ResetTween();
			gameObject.SetActive(true);
			// The final true argument turns on DOTween snapping, so sizes move in whole values.
			tweener = rectTransform.DOSizeDelta(sizeDeltaOn, fadeDuration, true);
		}

		private void ResetTween()
		{
			if (tweener != null)
			{
				tweener.Kill(true);
			}
		}
		
		public void FadeOut()
		{
			ResetTween();
			tweener = rectTransform.DOSizeDelta(sizeDeltaOff, fadeDuration, true).OnComplete(() => gameObject.SetActive(false));
		}

	}
}
