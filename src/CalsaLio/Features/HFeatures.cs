/*
 * Fixed feature switches: each property returns a literal, so turning a feature on or off means
 * editing its value here.
 */
namespace CalsaLio.Features
{
	public static class HFeatures
	{
		public static bool Ads => true;
		public static bool UnityAdsService => false;
		public static bool MopubAdsService => true;
		public static bool Analytics => true;
		public static bool Auth => true;
		public static bool Database => true;
		public static bool Leaderboards => true;

		public static bool RemoteConfig => true;
		public static bool Purchases => true;
	}
}
