/*
 * Tracks whether an ad is loaded for each ad unit ID, as a nested part of the MoPub base class.
 * Lookups by placement go through the provider config to find the unit ID, and unknown units or
 * placements read as not ready.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	internal abstract partial class MoPubAdImplementationBase
	{
		protected class AdsPlacementsStatus
		{
			private readonly Dictionary<string, bool> placementStatuses = new Dictionary<string, bool>();

			public void SetStatus(string adUnitID, bool status)
			{
				// Overwrites any earlier value, so there is one entry per unit ID.
				placementStatuses[adUnitID] = status;
			}
	
			public bool GetStatus(AdsProviderConfig config, AdPlacement adPlacement)
			{
				AdPlacementData placementData = config.GetAdPlacementData(adPlacement);
				if (placementData == null)
				{
					return false;
				}
				return GetStatusByAdUnit(placementData.ID);
			}
	
			public bool GetStatusByAdUnit(string adUnitID)
			{
				// A missing key yields the default pair with a null key, which IsPlacementReady
				// treats as not ready.
				KeyValuePair<string, bool> placementStatus = placementStatuses.FirstOrDefault(x => x.Key == adUnitID);
				return IsPlacementReady(placementStatus);
			}
			
			private static bool IsPlacementReady(KeyValuePair<string, bool> pair)
			{
				return !string.IsNullOrEmpty(pair.Key) && pair.Value;
			}
		}
	}
}
