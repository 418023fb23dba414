/*
 * Passes each purchase status reported by the remove-ads mediator base straight to the settings
 * button view, one method per status.
 */
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Settings.API;

namespace CalsaLio.Settings.Implementation
{
	public class RemoveAdsSettingsButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsSettingsButton>
	{
		protected override void SetStatusToAvailable()
		{
			View.SetStatusToAvailable();
		}

		protected override void SetStatusToNotAvailable()
		{
			View.SetStatusToNotAvailable();
		}

		protected override void SetStatusToPurchased()
		{
			View.SetStatusToPurchased();
		}
	}
}
