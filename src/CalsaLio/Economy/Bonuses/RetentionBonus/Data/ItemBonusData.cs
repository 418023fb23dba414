using System;
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.RetentionBonus.Strategies;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus.Data
{
	/// <summary>
	/// A customization item given as a bonus; it is unlocked and equipped when collected.
	/// </summary>
	[Serializable]
	public class ItemBonusData : IBonusData
	{
		public CustomizationID customizationID;
		[SerializeField] private int secondsToClaim;

		/// <summary>
		/// Category and item joined with a dot, e.g. "Trains.Red".
		/// </summary>
		public string ID => customizationID.categoryID + "." + customizationID.itemID;
		public int SecondsToClaim => secondsToClaim;
		public int Amount => 1;
		public ICollectBonus CollectingStrategy => new CollectItemRetentionBonus();

		public Sprite GetIcon(IEconomyModel economy) => economy.GetCustomizationIcon(customizationID);
	}
}
