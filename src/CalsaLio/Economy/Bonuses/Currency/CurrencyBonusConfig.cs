/*
 * Settings for the soft currency bonus offer: whether it is enabled, how much it pays, and how
 * often it may appear.
 */
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Currency
{
	[CreateAssetMenu(fileName = "CurrencyBonusConfig", menuName = "CalsaLio/Economy/CurrencyBonusConfig")]
	public class CurrencyBonusConfig : AbstractConfig
	{
		[Header("Bonus settings")]
		public bool isEnabled;
		public int amount;
		[SerializeField] private bool isDoubleModeEnabled;

		[Header("Gameplay settings")]
		public int minGameplayDuration;
		/// <summary>
		/// CurrencyBonusModel requires more than this many games since the last collect before the
		/// bonus is ready.
		/// </summary>
		public int gameplaysBetweenBonus;

		public bool IsDoubleModeEnabled
		{
			// Double mode counts only while the bonus itself is enabled, even when its own flag is
			// set.
			get { return isEnabled && isDoubleModeEnabled; }
		}
	}
}
