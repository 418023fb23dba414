using System.Linq;
using CalsaLio.Ads.Implementation.Configs;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	/// <summary>
	/// SDK start and consent shared by the MoPub services.
	/// </summary>
	internal static class MoPubSdk
	{
		/// <summary>
		/// Initializes the SDK with the config's first ad unit; onReady runs once it is ready, after
		/// the consent is passed on.
		/// </summary>
		public static void Init(AdsProviderConfig config, bool consent, UnityAction onReady)
		{
			void Ready(string adUnitID)
			{
				MoPubManager.OnSdkInitializedEvent -= Ready;
				SetConsent(consent);
				onReady();
			}

			MoPubManager.OnSdkInitializedEvent += Ready;
			MoPub.InitializeSdk(new MoPub.SdkConfiguration { AdUnitId = config.Placements.FirstOrDefault()?.ID });
		}

		public static void SetConsent(bool consent)
		{
			if (consent)
			{
				MoPub.PartnerApi.GrantConsent();
			}
			else
			{
				MoPub.PartnerApi.RevokeConsent();
			}
		}
	}
}
