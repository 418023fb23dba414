/*
 * Shared base for MoPub ad types. It keeps the provider config passed to Load, tracks loaded units
 * in AdsPlacementsStatus, and runs one retrying request coroutine per ad unit until that unit is
 * loaded. Subclasses supply the actual request, show and callback wiring. They call OnAdLoaded
 * when a unit loads and report results and clicks through CompleteAd and ClickAd, which raise the
 * events.
 */
using System.Collections;
using System.Collections.Generic;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Configs;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Services.MoPubService
{
	internal abstract partial class MoPubAdImplementationBase
	{
		/// <summary>
		/// Seconds between retries; also the first delay when RequestAd is given a negative wait.
		/// </summary>
		private const float DELAY_BETWEEN_FAILED_REQUESTS = 3;
		
		public event UnityAction<AdResultData> OnAdComplete;
		public event UnityAction<AdShowData> OnAdClick;

		protected string[] loadedPlacementIDs;
		protected readonly AdsPlacementsStatus adsPlacementsStatus;
		private readonly Dictionary<string, Coroutine> requestCoroutines = new Dictionary<string, Coroutine>();
		protected AdsProviderConfig config;

		protected string ProviderID => "mopub";

		protected MoPubAdImplementationBase()
		{
			adsPlacementsStatus = new AdsPlacementsStatus();
		}

		public abstract bool TryShowAd(AdPlacement placement);
		public abstract bool CanHandlePlacement(AdPlacement placement);

		/// <summary>
		/// Must run before any lookup, because GetPlacementsIDs, IsAdReady and the status checks
		/// read this config.
		/// </summary>
		public virtual void Load(AdsProviderConfig config)
		{
			this.config = config;
		}

		protected string[] GetPlacementsIDs(params AdPlacement[] placements)
		{
			// Placements with no config entry are skipped, so the result can be shorter than the
			// input.
			var adUnitIDs = new List<string>(placements.Length);

			foreach (AdPlacement placement in placements)
			{
				AdPlacementData adPlacementData = config.GetAdPlacementData(placement);
				if (adPlacementData != null)
				{
					adUnitIDs.Add(adPlacementData.ID);
				}
			}
			
			return adUnitIDs.ToArray();
		}

		[CanBeNull]
		protected static string GetAdUnitID(AdsProviderConfig config, AdPlacement placement) 
		{
			AdPlacementData adPlacementData = config.GetAdPlacementData(placement);
			return adPlacementData?.ID;
		}
		
		protected static AdPlacement? GetPlacement(AdsProviderConfig config, string adUnitID)
		{
			AdPlacementData adPlacementData = config.GetAdPlacementData(adUnitID);
			return adPlacementData?.Placement;
		}
		
		protected void OnAdLoaded(string adUnitID)
		{
			Debug.LogFormat("[MoPubAdImplementationBase] On ad loaded {0}", adUnitID);
			adsPlacementsStatus.SetStatus(adUnitID, true);
		}

		public virtual bool IsAdReady(AdPlacement placement)
		{
			return adsPlacementsStatus.GetStatus(config, placement);
		}
	
		protected void CompleteAd(AdResultData result)
		{
			OnAdComplete.Dispatch(result);
		}
		
		protected void ClickAd(AdShowData data)
		{
			OnAdClick.Dispatch(data);
		}

		public abstract void InitPlacement(string adUnitID);
		public abstract void AttachCallbacks();
		
		protected void RequestAd(string adUnitID, float secondsToWait = -1)
		{
			// At most one request loop runs per unit; a new one starts only if none is recorded or
			// the recorded one is null.
			if (!requestCoroutines.ContainsKey(adUnitID) || requestCoroutines[adUnitID] == null)
			{
				// A negative wait, the default, means the retry delay: RequestAd(id) first waits 3
				// s, while RequestAd(id, 0) does not delay.
				var seconds = secondsToWait >= 0 ? secondsToWait : DELAY_BETWEEN_FAILED_REQUESTS;
				requestCoroutines[adUnitID] = CoroutineManager.StartCoroutine(RequestVideoAd(adUnitID, seconds));
			}
		}

		private IEnumerator RequestVideoAd(string adUnitID, float secondsToWait)
		{
			yield return new WaitForSeconds(secondsToWait);
			// Checked before each request, so a unit that loaded during the wait is not requested;
			// otherwise it is requested every 3 s until OnAdLoaded marks it loaded.
			while (!adsPlacementsStatus.GetStatusByAdUnit(adUnitID))
			{
				Debug.LogFormat("[MoPubAdImplementationBase] Request ad {0}", adUnitID);
				RequestMoPubAd(adUnitID);
				yield return new WaitForSeconds(DELAY_BETWEEN_FAILED_REQUESTS);
			}

			// Dropping the entry once the unit is loaded lets a later RequestAd start a new loop
			// for it.
			if (requestCoroutines.ContainsKey(adUnitID))
			{
				requestCoroutines.Remove(adUnitID);
			}
		}

		protected abstract void RequestMoPubAd(string adUnitID);
	}
}
