/*
 * Keeps persisted totals of retention bonuses claimed and of soft currency added and spent. Init
 * subscribes to the economy's soft currency event. Each change is sorted by its sign into the
 * balance, which is then written back through the property setter.
 */
using CalsaLio.Economy;
using CalsaLio.Economy.API;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Structs;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
	[UsedImplicitly]
	public class EconomyStatisticsModel : IEconomyStatistics
	{
		[Inject]
		private IEconomyModel economy;
		
		private const string KEY_BASE = "CalsaLio.Statistics.";

		/// <summary>
		/// Storage keys are built from the field names, so renaming a field moves its data to a new
		/// key.
		/// </summary>
		private readonly IntPP retentionBonusesClaimed = new (KEY_BASE + nameof(retentionBonusesClaimed));
		private readonly CustomPP<SoftCurrencyBalance> softCurrencyBalance = new (KEY_BASE + nameof(softCurrencyBalance));
		
		public int RetentionBonusesClaimed
		{
			get => retentionBonusesClaimed;
			set => retentionBonusesClaimed.Value = value;
		}
		
		public SoftCurrencyBalance SoftCurrencyBalance
		{
			get => softCurrencyBalance;
			set => softCurrencyBalance.Value = value;
		}
		
		public void Init()
		{
			economy.OnSoftCurrency.AddListener(OnSoftCurrencyChange);
		}
        
		private void OnSoftCurrencyChange(SoftCurrencyUpdateData data)
		{
			SoftCurrencyBalance balance = SoftCurrencyBalance;
			if (data.delta > 0)
			{
				balance.added += data.delta;
			}
			else if (data.delta < 0)
			{
				balance.spent += Mathf.Abs(data.delta);
			}
			// Reassigning the property is what stores the change; a zero delta changes neither
			// total.
			SoftCurrencyBalance = balance;
		}
	}
}
