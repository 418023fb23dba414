/*
 * Loads the ad units for the Restart placement, requests an ad for each one when asked, and shows
 * one through the shared Show helper. The dismissed event closes the ad as Finished, so an
 * interstitial never reports a skip.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	/// <summary>
	/// Interstitials: Finished when dismissed.
	/// </summary>
	internal class MoPubInterstitialAds : MoPubAdImplementationBase
	{
		public override bool CanHandlePlacement(AdPlacement placement) => placement.IsInterstitial();

		public override void Load(AdsProviderConfig config)
		{
			base.Load(config);
			// Only the Restart placement's IDs are loaded, and the later requests cover these
			// units.
			loadedPlacementIDs = GetPlacementsIDs(AdPlacement.Restart);
			MoPub.LoadInterstitialPluginsForAdUnits(loadedPlacementIDs);
		}

		public override void AttachCallbacks()
		{
			MoPubManager.OnInterstitialLoadedEvent += OnAdLoaded;
			MoPubManager.OnInterstitialFailedEvent += OnAdFailed;
			MoPubManager.OnInterstitialClickedEvent += OnAdClicked;
			MoPubManager.OnInterstitialDismissedEvent += adUnitID => EndAd(adUnitID, AdResult.Finished);
		}

		public override bool TryShowAd(AdPlacement placement) => Show(placement, MoPub.ShowInterstitialAd);

		public override void InitPlacement(string adUnitID) => RequestAd(adUnitID, 0);

		protected override void RequestMoPubAd(string adUnitID) => MoPub.RequestInterstitialAd(adUnitID);
	}
}
