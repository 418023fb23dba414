/*
 * Holds per-session statistics as plain properties that are not saved, so they last only as long
 * as this object. The two ad statistics objects are created once and returned by reference, so
 * callers update them in place.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation
{
	[UsedImplicitly]
	public class SessionPropertiesModel : PropertiesStringHelper, ISessionStatistics
	{
		private readonly AdsDeathsAndLevelsStatistics adsDeathsAndLevelsStatistics = new AdsDeathsAndLevelsStatistics();
		private readonly AdsTimeStatistics adsTimeStatistics = new AdsTimeStatistics();
		
		public int GamesPlayed { get; set; }
		public int DeathsAndLevelsCount { get; set; }
		public int CurrentStage { get; set; }
		
		public AdsDeathsAndLevelsStatistics AdsDeathsAndLevelsStatistics => adsDeathsAndLevelsStatistics;
		public AdsTimeStatistics AdsTimeStatistics => adsTimeStatistics;
	}
}
