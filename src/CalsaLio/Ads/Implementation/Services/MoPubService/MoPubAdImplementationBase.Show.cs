using CalsaLio.Ads.API.Data;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	internal abstract partial class MoPubAdImplementationBase
	{
		/// <summary>
		/// The placement whose ad is on screen; one fullscreen ad shows at a time.
		/// </summary>
		private AdPlacement? shownPlacement;

		/// <summary>
		/// Starts the request loop of every ad unit, once the SDK is initialized.
		/// </summary>
		public void RequestAll()
		{
			foreach (string adUnitID in loadedPlacementIDs)
			{
				InitPlacement(adUnitID);
			}
		}

		/// <summary>
		/// Shows the loaded ad of the placement through show; the ad is used up, so the unit reads as
		/// not ready until EndAd requests the next one.
		/// </summary>
		protected bool Show(AdPlacement placement, UnityAction<string> show)
		{
			if (!IsAdReady(placement))
			{
				return false;
			}
			string adUnitID = GetAdUnitID(config, placement);
			adsPlacementsStatus.SetStatus(adUnitID, false);
			shownPlacement = placement;
			show(adUnitID);
			return true;
		}

		/// <summary>
		/// Requests the unit again and completes the ad shown from it, if any, with result.
		/// </summary>
		protected void EndAd(string adUnitID, AdResult result)
		{
			RequestAd(adUnitID);
			if (shownPlacement.HasValue && GetAdUnitID(config, shownPlacement.Value) == adUnitID)
			{
				var placement = shownPlacement.Value;
				shownPlacement = null;
				CompleteAd(new AdResultData(placement, result, ProviderID));
			}
		}

		protected void OnAdFailed(string adUnitID, string error)
		{
			Debug.LogWarningFormat("[MoPubAdImplementationBase] Ad failed {0}: {1}", adUnitID, error);
			EndAd(adUnitID, AdResult.Failed);
		}

		protected void OnAdClicked(string adUnitID)
		{
			if (shownPlacement.HasValue)
			{
				ClickAd(new AdShowData(shownPlacement.Value, ProviderID));
			}
		}
	}
}
