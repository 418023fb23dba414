using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Statistics.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Currency
{
	/// <summary>
	/// Drives the currency bonus button. It shows or hides the button each time the model reports a
	/// status change, hides it on game restart or after a collect, and requests a Currency ad on
	/// click. Every listener added in OnRegister is removed in OnRemove.
	/// </summary>
	public class CurrencyBonusMediator : HButtonMediator<CurrencyBonusButton>
	{
		[Inject] private ICurrencyBonusModel     currencyBonus;
		[Inject] private IFullscreenAdsModel     fullscreenAdsModel;
		[Inject] private IGameplayStatistics     gameplayStatistics;
		[Inject] private IConfigService          configService;
		[Inject] private IAdsEnabledModel        adsEnabledModel;
		[Inject] private GameRestartSignal       gameRestart;

		public override void OnRegister()
		{
			base.OnRegister();
			gameRestart.AddListener(View.Hide);
			currencyBonus.OnCollect.AddListener(OnCollectBonus);
			currencyBonus.OnStatusChanged.AddListener(RefreshView);
			// Applies the current state right away, without waiting for the first status signal.
			RefreshView(currencyBonus.IsReady);
		}

		private void OnCollectBonus(int amount)
		{
			View.Hide();
		}

		private void RefreshView(bool isEnabled)
		{
			if (isEnabled)
			{
				// If no ad is ready or the rewarded placement should not be shown, the button
				// stays visible but is set inactive.
				bool isReady = fullscreenAdsModel.IsAdReady(AdPlacement.Currency) &&
				               adsEnabledModel.ShouldShowRewardedPlacement(AdPlacement.Currency);
				var config = configService.GetConfig<CurrencyBonusConfig>();
				// In double mode, the soft currency earned this game is compared against the
				// config amount.
				int collectedAmount = config.IsDoubleModeEnabled ? gameplayStatistics.SoftCurrency : 0;
				ShowView(currencyBonus.ConfigAmount, collectedAmount);

				if (isReady)
				{
					View.SetActiveState();
				}
				else
				{
					View.SetInactiveState();
				}
			}
			else
			{
				View.Hide();
			}
		}

		private void ShowView(int configAmount, int collectedAmount)
		{
			// Example: with a config amount of 50, earning 80 shows the double text and stores 80,
			// while earning 30, or having double mode off, shows "+50".
			if (configAmount >= collectedAmount)
			{
				View.Show(configAmount);
			}
			else
			{
				View.ShowWithDoubleBonus(collectedAmount);
			}
		}

		protected override void OnClick()
		{
			// A click without a ready ad does nothing, and nothing here grants the reward.
			if (fullscreenAdsModel.IsAdReady(AdPlacement.Currency))
			{
				fullscreenAdsModel.TryShowAd(AdPlacement.Currency);
			}
		}

		public override void OnRemove()
		{
			base.OnRemove();
			gameRestart.RemoveListener(View.Hide);
			currencyBonus.OnCollect.RemoveListener(OnCollectBonus);
			currencyBonus.OnStatusChanged.RemoveListener(RefreshView);
		}
	}
}
