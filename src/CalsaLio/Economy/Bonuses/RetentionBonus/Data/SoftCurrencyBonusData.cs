using System;
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
	/// <summary>
	/// An amount of soft currency given as a bonus; every such bonus shares CURRENCY_BONUS_ID.
	/// </summary>
	[Serializable]
	public class SoftCurrencyBonusData : IBonusData
	{
		public const string CURRENCY_BONUS_ID = "soft_currency";

		[SerializeField] private int amount;
		[SerializeField] private int secondsToClaim;

		public string ID => CURRENCY_BONUS_ID;
		public int SecondsToClaim => secondsToClaim;
		public int Amount => amount;
		public ICollectBonus CollectingStrategy => new CollectSoftCurrencyRetentionBonus();

		public Sprite GetIcon(IEconomyModel economy) => economy.SoftCurrencyHighResIcon;
	}
}
