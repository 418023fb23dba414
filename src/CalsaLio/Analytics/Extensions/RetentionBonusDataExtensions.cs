/*
 * Tells whether a bonus is the soft-currency bonus by comparing its ID with the soft-currency
 * bonus data's ID constant.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;

namespace CalsaLio.Analytics.Extensions
{
	public static class RetentionBonusDataExtensions
	{
		#region PUBLIC METHODS

		public static bool IsSoftCurrencyBonus( this IBonusData data )
		{
			return data.ID == SoftCurrencyBonusData.CURRENCY_BONUS_ID;
		}

		#endregion
	}
}
