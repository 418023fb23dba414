/*
 * Prepares the terms window when it starts. GDPR elements are shown, the close button and scroll
 * area are hidden, the scroll height is set to 320 and hideOnFadeClick is turned off. If a
 * SplashScreen exists, it is paused and its Rotation child is hidden. OnDestroy restores that
 * child's earlier active state and resumes the splash.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Loader;
using CalsaLio.Strange;
using CalsaLio.Utils.Effects;
using UnityEngine;

namespace CalsaLio.GDPR.Implementation.Mediators
{
	public class TermsAndConditionsWindowMediator : HMediator<TermsAndConditionsWindow>
	{
		private const float GDPR_SCROLL_BAR_HEIGHT = 320f;
		
		private SplashScreen splash = null;
		private Rotation loader = null;
		private bool loaderState = false;
		private void Start()
		{
			View.ToggleGDPRElements(true);
			View.ToggleCloseButton(false);
			View.ToggleScrollBar(false);
			View.ResizeScrollBar(GDPR_SCROLL_BAR_HEIGHT);
			View.hideOnFadeClick = false;

			splash = Object.FindObjectOfType<SplashScreen>();
			if (splash != null)
			{
				loader = splash.GetComponentInChildren<Rotation>();
				if (loader != null)
				{
					// The active state is recorded before hiding, so OnDestroy puts back whatever
					// was there rather than forcing the child active.
					loaderState = loader.gameObject.activeSelf;
					loader.gameObject.SetActive(false);
				}
				splash.Pause();
			}
		}

		private void OnDestroy()
		{
			if (loader != null)
			{
				loader.gameObject.SetActive(loaderState);
			}

			if (splash != null)
			{
				splash.Resume();
			}
		}
	}
}
