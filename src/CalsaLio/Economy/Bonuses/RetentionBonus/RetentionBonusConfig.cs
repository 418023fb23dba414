using System.Collections.Generic;
using CalsaLio.Config;
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
	/// <summary>
	/// Timed gifts in the order they are offered: the items first, then soft currency once every
	/// item is owned (none when its amount is 0).
	/// </summary>
	[CreateAssetMenu(fileName = "RetentionBonusConfig", menuName = "CalsaLio/Economy/RetentionBonusConfig")]
	public class RetentionBonusConfig : AbstractConfig
	{
		public List<ItemBonusData> itemsBonuses = new List<ItemBonusData>();
		public SoftCurrencyBonusData softCurrencyBonus = new SoftCurrencyBonusData();
	}
}
