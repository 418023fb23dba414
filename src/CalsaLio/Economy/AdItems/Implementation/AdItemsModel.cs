/*
 * Tracks how many rewarded ads the player has watched for each customization item that the ad
 * items config lists, and unlocks the item once its required count is reached. UnlockItem records
 * the requested item and then takes one of three paths: it unlocks the item at once when the
 * AdItem placement is disabled, shows an ad and dispatches the started signal, or opens an info
 * window when no ad can be shown. TryUnlockCurrentItem depends on that recorded item. It counts
 * one watched ad, or all of them when the unlock is instant, and then unlocks and activates the
 * item if enough ads have been watched. It raises OnChanged and clears the recorded item.
 */
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.AdItems.Signals;
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.LetterCollection.API;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using CalsaLio.Windows;
using CalsaLio.Windows.Factory;
using CalsaLio.Windows.Windows;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Economy.AdItems.Implementation
{
	[UsedImplicitly]
	public class AdItemsModel : IAdItemsModel
	{
		// CONSTANTS

		private const string NOADS_WINDOW_TITLE = "Ups!";
		private const string NOADS_WINDOW_CONTENT = "There is no ad available, please try again later.";

		// DEPENDENCIES

		[Inject] private IConfigService                    configService;
		[Inject] private IFullscreenAdsModel               fullscreenAdsModel;
		[Inject] private IEconomyModel                     economyModel;
		[Inject] private IAdsEnabledModel                  adsEnabledModel;
		[Inject] private WindowFactory                     windowFactory;
		[Inject] private OnAdItemVideoStartedSignal   onAdItemVideoStartedSignal;
		[Inject] private OnAdItemVideoCompletedSignal onAdItemVideoCompletedSignal;

		// FIELDS

		private AdItemsConfig          adItemConfig;
		private CustomizationID        currentCustomizationID;
		private AdItemsData            adItemsData;

		// PROPERTIES

		private AdItemsData AdItemsData
		{
			// The data object is created empty on first access, so GetWatchedAdCount always has an
			// instance to read from.
			get { return adItemsData ?? (adItemsData = new AdItemsData()); }
		}

		// EVENTS

		public event UnityAction<CustomizationID> OnChanged;

		// METHODS

		private AdItemsConfig AdItemConfig
		{
			get
			{
				// The config is cached after the first successful load; if the service returns
				// null, the next access asks it again.
				if (adItemConfig == null)
				{
					adItemConfig = configService.GetConfig<AdItemsConfig>();
				}
				return adItemConfig;
			}
		}

		public bool IsAdItem(CustomizationID customizationID)
		{
			// Returns false when there is no config or the rewarded AdItem placement should not be
			// shown, so the item behaves as a regular one.
			if (AdItemConfig == null || !adsEnabledModel.ShouldShowRewardedPlacement(AdPlacement.AdItem))
			{
				return false;
			}
			return AdItemConfig.GetItem(customizationID) != null;
		}

		public void UnlockItem(CustomizationID customizationID)
		{
			// Stored so a later TryUnlockCurrentItem call knows which item the ad was for.
			currentCustomizationID = customizationID;

			// When the placement is disabled, the item is granted right away with instant set, and
			// no ad is shown.
			if (!adsEnabledModel.IsAdEnabled(AdPlacement.AdItem))
			{
				TryUnlockCurrentItem(true);
			}
			else if (fullscreenAdsModel.IsAdReady(AdPlacement.AdItem) && fullscreenAdsModel.TryShowAd(AdPlacement.AdItem))
			{
				onAdItemVideoStartedSignal.Dispatch(currentCustomizationID);
			}
			else
			{
				ShowNoAdsInfoWindow();
			}
		}

		public void TryUnlockCurrentItem(bool instant = false)
		{
			if (currentCustomizationID == null)
			{
				Debug.LogWarning("[AdItems] currentCustomizationID is equal null. Set it before unlocking an adItem");
				return;
			}

			int adCount = AdItemConfig.GetItem(currentCustomizationID).AdCount;
			int watchedAdsCount = AdItemsData.GetWatchedAdCount(currentCustomizationID);
			// Example: with AdCount 3 and 1 ad already watched, a normal call gives 2 and does not
			// unlock, while an instant call jumps to 3 and unlocks.
			watchedAdsCount = instant ? adCount : watchedAdsCount + 1;

			adItemsData.AddOrUpdate(currentCustomizationID, watchedAdsCount);

			// The completed signal is sent only for ads that were actually watched, not for
			// instant unlocks.
			if (!instant)
			{
				onAdItemVideoCompletedSignal.Dispatch(currentCustomizationID);
			}

			if (watchedAdsCount >= adCount)
			{
				economyModel.UnlockCustomizationItem(currentCustomizationID);
				economyModel.TrySetActiveCustomizationItem(currentCustomizationID);
			}
			OnChanged.Dispatch(currentCustomizationID);
			// Cleared so that a repeated call without a new UnlockItem only logs the warning.
			currentCustomizationID = null;
		}

		public int GetWatchedAdsCount(CustomizationID customizationID)
		{
			return AdItemsData.GetWatchedAdCount(customizationID);
		}

		public int GetAdsToWatchCount(CustomizationID customizationID)
		{
			AdItemConfigData itemData = AdItemConfig.GetItem(customizationID);
			return itemData != null ? itemData.AdCount : 0;
		}

		private void ShowNoAdsInfoWindow()
		{
			WindowFactoryData<InfoWindow> window = windowFactory.CreateWindow<InfoWindow>();
			window.Instance.InitWindow(NOADS_WINDOW_TITLE, NOADS_WINDOW_CONTENT, "Ok");
			window.Show();
		}
	}
}
