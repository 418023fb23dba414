using System.Linq;
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
	/// <summary>
	/// Timed gift: the first configured item not yet owned, else the soft-currency gift. The seconds
	/// waited for it are counted while the game runs and saved, so the wait goes on across sessions.
	/// </summary>
	[UsedImplicitly]
	public class RetentionBonusModel : IRetentionBonusModel
	{
		[Inject] private IConfigService configService;
		[Inject] private IEconomyModel economyModel;
		[Inject] private RetentionBonusCollectedSignal onCollected;

		[Inject] public RetentionBonusTimerUpdateSignal OnTimerUpdate { get; private set; }
		[Inject] public RetentionBonusChangedSignal OnChangeBonus { get; private set; }

		private readonly IntPP secondsWaited = new IntPP("CalsaLio.Economy.RetentionBonus.SecondsWaited", 0);

		/// <summary>
		/// Null until Init, so refreshes made while the economy starts (before Init) offer nothing.
		/// </summary>
		private RetentionBonusConfig config;
		private IBonusData bonus;
		private Timer timer;

		public int SecondsToCollect => bonus == null ? 0 : Mathf.Max(0, bonus.SecondsToClaim - secondsWaited);

		public void Init()
		{
			config = configService.GetConfig<RetentionBonusConfig>();
			Refresh(true);
			timer = new Timer();
			timer.OnTimeTick += OnTimeTick;
			timer.Start();
		}

		public IBonusData GetBonusData() => bonus;

		/// <summary>
		/// Every configured item counts, so none of them can be bought for soft currency.
		/// </summary>
		public bool IsItemInBonus(CustomizationID id) =>
			config != null && config.itemsBonuses.Any(q => q.customizationID.Equals(id));

		/// <summary>
		/// Pays out only a ready bonus; the wait for the next one starts from zero.
		/// </summary>
		public void CollectItem()
		{
			IBonusData collected = bonus;
			if (collected == null || SecondsToCollect > 0)
			{
				return;
			}

			secondsWaited.Value = 0;
			collected.CollectingStrategy.Collect(collected, economyModel);
			Refresh(true);
			onCollected.Dispatch(collected);
		}

		public void Refresh(bool keepProgress = false)
		{
			if (!keepProgress)
			{
				secondsWaited.Value = 0;
			}

			IBonusData next = config == null ? null : FindBonus();
			if (next != bonus)
			{
				bonus = next;
				OnChangeBonus.Dispatch(bonus);
			}
		}

		private IBonusData FindBonus()
		{
			IBonusData item = config.itemsBonuses.FirstOrDefault(q => !economyModel.IsCustomizationItemUnlocked(q.customizationID));
			return item ?? (config.softCurrencyBonus.Amount > 0 ? config.softCurrencyBonus : null);
		}

		private void OnTimeTick(int seconds)
		{
			if (bonus == null)
			{
				return;
			}

			if (SecondsToCollect > 0)
			{
				secondsWaited.Value += seconds;
			}

			OnTimerUpdate.Dispatch(SecondsToCollect);
		}
	}
}
