/*
 * Holds the times of the last interstitial and rewarded ads; LastAdTime is the larger of the two,
 * for example 12.5 and 30 give 30.
 */
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
	public class AdsTimeStatistics
	{
		public float LastInterstitialAdTime { get; set; }
		public float LastRewardedAdTime { get; set; }
		
		public float LastAdTime => Mathf.Max(LastRewardedAdTime, LastInterstitialAdTime);
		
		public override string ToString()
		{
			return "LastInterstitialAdTime: " + LastInterstitialAdTime +
			       "\n" +
			       "LastRewardedAdTime: " + LastRewardedAdTime;
		}
	} 
}
