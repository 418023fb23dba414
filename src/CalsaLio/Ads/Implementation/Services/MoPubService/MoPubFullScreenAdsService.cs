/*
 * Builds one rewarded and one interstitial implementation. Each one is loaded with the config and
 * has its callbacks attached, and its completion and click events are re-raised as this service's
 * events. Ad requests are made only once the SDK reports that initialization is done. Readiness
 * checks and show calls go to the first implementation that claims the placement, and a placement
 * that no implementation handles gives false.
 */
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	/// <summary>
	/// Rewarded and interstitial ads through MoPub; each placement goes to the implementation that
	/// handles it.
	/// </summary>
	public class MoPubFullScreenAdsService : IFullscreenAdsProviderService
	{
		public event UnityAction<AdResultData> OnAdComplete;
		public event UnityAction<AdShowData> OnAdClick;

		/// <summary>
		/// Placements are matched in this order, so the rewarded implementation is asked first.
		/// </summary>
		private readonly MoPubAdImplementationBase[] implementations = { new MoPubRewardedAds(), new MoPubInterstitialAds() };

		public MoPubFullScreenAdsService(AdsProviderConfig config, bool consent)
		{
			foreach (MoPubAdImplementationBase implementation in implementations)
			{
				implementation.Load(config);
				implementation.AttachCallbacks();
				implementation.OnAdComplete += result => OnAdComplete.Dispatch(result);
				implementation.OnAdClick += data => OnAdClick.Dispatch(data);
			}
			// Ads are requested only inside this completion callback. Before the callback runs,
			// IsAdReady is expected to be false.
			MoPubSdk.Init(config, consent, () =>
			{
				foreach (MoPubAdImplementationBase implementation in implementations)
				{
					implementation.RequestAll();
				}
			});
		}

		public string ProviderID => "mopub";

		public void SetConsent(bool consent) => MoPubSdk.SetConsent(consent);

		public bool IsAdReady(AdPlacement placement) => Find(placement)?.IsAdReady(placement) ?? false;

		public bool TryShowAd(AdPlacement placement) => Find(placement)?.TryShowAd(placement) ?? false;

		private MoPubAdImplementationBase Find(AdPlacement placement) =>
			implementations.FirstOrDefault(implementation => implementation.CanHandlePlacement(placement));
	}
}
