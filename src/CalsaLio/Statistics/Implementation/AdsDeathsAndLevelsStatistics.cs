/*
 * Holds the deaths-and-levels count at the last interstitial ad and at the last rewarded ad. The
 * combined value is the larger one; for example, 4 and 7 give 7.
 */
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
	public class AdsDeathsAndLevelsStatistics
	{
		public int LastInterstitialCount { get; set; }
		public int LastRewardedCount { get; set; }
		
		public int LastAdDeathsAndLevelsCount => Mathf.Max(LastRewardedCount, LastInterstitialCount);

		public override string ToString()
		{
			return "LastInterstitialAdDeathsCount: " + LastInterstitialCount +
			       "\n" +
			       "LastRewardedAdDeathsCount: " + LastRewardedCount;
		}
	}
}
