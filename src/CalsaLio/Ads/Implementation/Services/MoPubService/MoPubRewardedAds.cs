/*
 * Loads the distinct ad units of the rewarded placements and shows one through the shared Show
 * helper. A reward event sets a flag, and the close event reports Finished or Skipped depending on
 * that flag. Both load failures and failures to play go to the same failure handler.
 */
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	/// <summary>
	/// Rewarded videos: Finished when the reward came before the close, else Skipped.
	/// </summary>
	internal class MoPubRewardedAds : MoPubAdImplementationBase
	{
		/// <summary>
		/// One flag is shared by all rewarded placements. Each show clears it, and any reward event
		/// sets it.
		/// </summary>
		private bool rewarded;

		public override bool CanHandlePlacement(AdPlacement placement) => placement.IsRewarded();

		public override void Load(AdsProviderConfig config)
		{
			base.Load(config);
			// Several placements can share one ad unit, so Distinct loads each unit only once.
			loadedPlacementIDs = GetPlacementsIDs(AdPlacement.Continue, AdPlacement.Currency, AdPlacement.Custom,
				AdPlacement.FreeLetter, AdPlacement.SpeedUpWordTimer, AdPlacement.AdItem).Distinct().ToArray();
			MoPub.LoadRewardedVideoPluginsForAdUnits(loadedPlacementIDs);
		}

		public override void AttachCallbacks()
		{
			MoPubManager.OnRewardedVideoLoadedEvent += OnAdLoaded;
			MoPubManager.OnRewardedVideoFailedEvent += OnAdFailed;
			MoPubManager.OnRewardedVideoFailedToPlayEvent += OnAdFailed;
			MoPubManager.OnRewardedVideoClickedEvent += OnAdClicked;
			MoPubManager.OnRewardedVideoReceivedRewardEvent += (adUnitID, label, amount) => rewarded = true;
			// Counts as Finished only when the reward event arrived before the close. A close with
			// no reward is Skipped.
			MoPubManager.OnRewardedVideoClosedEvent += adUnitID => EndAd(adUnitID, rewarded ? AdResult.Finished : AdResult.Skipped);
		}

		public override bool TryShowAd(AdPlacement placement)
		{
			rewarded = false;
			return Show(placement, MoPub.ShowRewardedVideo);
		}

		public override void InitPlacement(string adUnitID) => RequestAd(adUnitID, 0);

		protected override void RequestMoPubAd(string adUnitID) => MoPub.RequestRewardedVideo(adUnitID);
	}
}
