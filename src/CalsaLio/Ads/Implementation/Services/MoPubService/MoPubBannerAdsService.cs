using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	/// <summary>
	/// One MoPub banner at the bottom of the screen; a banner asked for before the SDK is ready is
	/// requested once it is.
	/// </summary>
	public class MoPubBannerAdsService : IBannerAdsProviderService
	{
		public event UnityAction<float> OnBannerShow;
		public event UnityAction OnBannerClick;
		public event UnityAction OnBannerHide;

		private readonly AdsProviderConfig config;
		private bool isSdkReady;
		/// <summary>
		/// Ad unit of the banner asked for and not destroyed, or null.
		/// </summary>
		private string bannerAdUnitID;

		public MoPubBannerAdsService(AdsProviderConfig config, bool consent)
		{
			this.config = config;
			MoPubManager.OnAdLoadedEvent += (adUnitID, pxHeight) => OnBannerShow.Dispatch(pxHeight / DisplayUtils.DpToPxScaleFactor);
			MoPubManager.OnAdClickedEvent += adUnitID => OnBannerClick.Dispatch();
			MoPubManager.OnAdFailedEvent += (adUnitID, error) =>
			{
				Debug.LogWarningFormat("[MoPubBannerAdsService] Banner failed {0}: {1}", adUnitID, error);
				OnBannerHide.Dispatch();
			};
			MoPubSdk.Init(config, consent, () =>
			{
				isSdkReady = true;
				Request();
			});
		}

		public string ProviderID => "mopub";

		public void SetConsent(bool consent) => MoPubSdk.SetConsent(consent);

		public void CreateBanner(AdPlacement placement)
		{
			string adUnitID = config.GetAdPlacementData(placement)?.ID;
			if (string.IsNullOrEmpty(adUnitID) || adUnitID == bannerAdUnitID)
			{
				return;
			}
			DestroyBanner(placement);
			bannerAdUnitID = adUnitID;
			Request();
		}

		public void DestroyBanner(AdPlacement placement)
		{
			if (bannerAdUnitID != null)
			{
				MoPub.DestroyBanner(bannerAdUnitID);
				bannerAdUnitID = null;
			}
		}

		private void Request()
		{
			if (isSdkReady && bannerAdUnitID != null)
			{
				MoPub.RequestBanner(bannerAdUnitID, MoPub.AdPosition.BottomCenter);
			}
		}
	}
}
