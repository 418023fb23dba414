/*
 * When the terms window is opened from settings, reconfigures it: GDPR controls hidden, close
 * button and scroll bar shown, the scroll bar resized, and a click on the fade hides the window.
 */
using CalsaLio.GDPR.API;
using CalsaLio.Strange;

namespace CalsaLio.Settings.Implementation
{
	internal class SettingsTermsAndConditionsWindowMediator : HMediator<TermsAndConditionsWindow>
	{
		private const float SETTINGS_SCROLL_BAR_HEIGHT = 600f;
		
		private void Start()
		{
			View.ToggleGDPRElements(false);
			View.ToggleCloseButton(true);
			View.ToggleScrollBar(true);
			View.ResizeScrollBar(SETTINGS_SCROLL_BAR_HEIGHT);
			View.hideOnFadeClick = true;
		}
	}
}
