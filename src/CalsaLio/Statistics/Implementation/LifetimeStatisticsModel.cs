/*
 * Exposes lifetime counters, each stored under "CalsaLio.Statistics." plus its field name. Getters
 * read the stored value through conversion and setters write Value, so GamesPlayed++ reads the
 * value, adds one and saves it.
 */
using CalsaLio.Statistics.API;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation
{
	[UsedImplicitly]
	public class LifetimeStatisticsModel : ILifetimeStatistics
	{
		private const string KEY_BASE = "CalsaLio.Statistics.";

		private readonly IntPP gamesPlayed = new (KEY_BASE + nameof(gamesPlayed));
		private readonly IntPP sessionsCount = new (KEY_BASE + nameof(sessionsCount));
		/// <summary>
		/// Renaming any of these fields changes its key through nameof, leaving the old saved value
		/// unread.
		/// </summary>
		private readonly UIntPP tapsCount = new (KEY_BASE + nameof(tapsCount));
		private readonly IntPP adsDisplayedCount = new (KEY_BASE + nameof(adsDisplayedCount));
		private readonly IntPP currentLevel = new (KEY_BASE + nameof(currentLevel));
		
		public int GamesPlayed { get => gamesPlayed; set => gamesPlayed.Value = value; }
		public int SessionsCount { get => sessionsCount; set => sessionsCount.Value = value; }
		public uint TapsCount { get => tapsCount; set => tapsCount.Value = value; }
		public int AdsDisplayedCount { get => adsDisplayedCount; set => adsDisplayedCount.Value = value; }
		public int CurrentLevel { get => currentLevel; set => currentLevel.Value = value; }
	}
}
