using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CalsaLio.Windows
{
	/// <summary>
	/// Base view of every window. The window model shows and hides it; a hidden window is destroyed,
	/// since the factory creates a new instance for every opening.
	/// </summary>
	public class Window : View
	{
		/// <summary>
		/// How the fade graphic behind the window covers the screen: None hides it, Fade keeps the
		/// prefab's colour, Full makes it opaque.
		/// </summary>
		[SerializeField] private WindowFadeMode fadeMode = WindowFadeMode.Fade;

		/// <summary>
		/// Optional full-screen button behind the window content; a click on it hides the window
		/// when hideOnFadeClick is set.
		/// </summary>
		[SerializeField] private Button fade = null;

		/// <summary>
		/// Mediators switch this per use, e.g. the consent flow keeps its terms window open.
		/// </summary>
		public bool hideOnFadeClick = true;

		/// <summary>
		/// Pending end of a delay or an animation; it runs on unscaled time, so windows also open
		/// while the game is paused.
		/// </summary>
		private Sequence timer;
		private bool isHiding;

		/// <summary>
		/// Raised on the window's first frame (Unity Start), once per instance.
		/// </summary>
		public event UnityAction OnWindowStart;

		/// <summary>
		/// Raised when the show animations have finished.
		/// </summary>
		public event UnityAction OnWindowShow;

		/// <summary>
		/// Raised when the hide animations have finished, just before the window is destroyed.
		/// </summary>
		public event UnityAction OnWindowHide;

		/// <summary>
		/// The window model listens to it while the window is in its stack.
		/// </summary>
		internal event UnityAction<Window> OnFadeClick;

		/// <summary>
		/// True from the moment hiding starts; such a window cannot be shown again.
		/// </summary>
		internal bool IsHiding => isHiding;

		protected override void Awake()
		{
			base.Awake();
			if (fade != null)
			{
				fade.onClick.AddListener(FadeClicked);
			}
		}

		protected override void Start()
		{
			base.Start();
			OnWindowStart?.Invoke();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			KillTimer();
		}

		/// <summary>
		/// Called at the start of showing, after the delay and before the animations.
		/// </summary>
		protected virtual void OnShow()
		{
		}

		/// <summary>
		/// Called at the start of hiding, before the animations.
		/// </summary>
		protected virtual void OnHide()
		{
		}

		/// <summary>
		/// Plays the show animation of every IWindowAnimation on this object; nothing else changes.
		/// </summary>
		public void AnimateShow()
		{
			PlayAnimations(true);
		}

		/// <summary>
		/// Plays the hide animation of every IWindowAnimation on this object; the window stays
		/// active, so callers that reuse it deactivate it themselves.
		/// </summary>
		public void AnimateHide()
		{
			PlayAnimations(false);
		}

		/// <summary>
		/// Called by the window model. With a delay the window waits inactive, then shows.
		/// </summary>
		internal void ShowWindow(float delay)
		{
			if (isHiding)
				return;

			KillTimer();
			if (delay > 0f)
			{
				gameObject.SetActive(false);
				timer = After(delay, StartShowing);
			}
			else
			{
				StartShowing();
			}
		}

		/// <summary>
		/// Called by the window model. Plays the hide animations, raises OnWindowHide when they end
		/// and destroys the window. A second call does nothing.
		/// </summary>
		internal void HideWindow()
		{
			if (isHiding)
				return;

			isHiding = true;
			KillTimer();
			OnHide();
			float duration = PlayAnimations(false);
			if (duration > 0f)
			{
				timer = After(duration, FinishHiding);
			}
			else
			{
				FinishHiding();
			}
		}

		private void StartShowing()
		{
			gameObject.SetActive(true);
			// The newest window is drawn above the others under the same parent.
			transform.SetAsLastSibling();
			ApplyFadeMode();
			OnShow();
			float duration = PlayAnimations(true);
			if (duration > 0f)
			{
				timer = After(duration, FinishShowing);
			}
			else
			{
				FinishShowing();
			}
		}

		private void FinishShowing()
		{
			timer = null;
			OnWindowShow?.Invoke();
		}

		private void FinishHiding()
		{
			timer = null;
			OnWindowHide?.Invoke();
			Destroy(gameObject);
		}

		/// <summary>
		/// Returns the longest duration, so the show or hide ends when the last animation does.
		/// </summary>
		private float PlayAnimations(bool show)
		{
			float duration = 0f;
			foreach (IWindowAnimation windowAnimation in GetComponents<IWindowAnimation>())
			{
				duration = Mathf.Max(duration, show ? windowAnimation.Show() : windowAnimation.Hide());
			}

			return duration;
		}

		private void ApplyFadeMode()
		{
			if (fade == null)
				return;

			fade.gameObject.SetActive(fadeMode != WindowFadeMode.None);
			Graphic graphic = fade.targetGraphic != null ? fade.targetGraphic : fade.GetComponent<Graphic>();
			if (fadeMode == WindowFadeMode.Full && graphic != null)
			{
				Color color = graphic.color;
				color.a = 1f;
				graphic.color = color;
			}
		}

		private void FadeClicked()
		{
			if (hideOnFadeClick && !isHiding)
				OnFadeClick?.Invoke(this);
		}

		private Sequence After(float seconds, TweenCallback callback)
		{
			return DOTween.Sequence()
				.AppendInterval(seconds)
				.AppendCallback(() =>
				{
					// The window may have been destroyed with its scene meanwhile.
					if (this != null)
						callback();
				})
				.SetUpdate(true);
		}

		private void KillTimer()
		{
			if (timer != null)
			{
				timer.Kill();
				timer = null;
			}
		}
	}
}
