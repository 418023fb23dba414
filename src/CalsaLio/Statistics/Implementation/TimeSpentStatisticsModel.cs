/*
 * Accumulates time spent in the app into a stored total by adding the gap between now and a
 * baseline. The constructor sets the baseline and listens for pauses. Losing focus flushes the gap
 * and regaining focus moves the baseline, so paused time is skipped.
 */
using System;
using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Statistics.Implementation
{
	[UsedImplicitly]
	public class TimeSpentStatisticsModel : ITimeSpentStatistics
	{
		private const string PP_KEY = "CalsaLio.Statistics.timeSpentInGame";
		
		private long lastSavedTime;

		private readonly LongPP timeSpentInGame = new (PP_KEY);

		public TimeSpentStatisticsModel()
		{
			ResetCounting();
			PauseManager.OnPause += OnApplicationPause;
		}

		public long GetTime()
		{
			UpdateAndSave();
			return timeSpentInGame;
		}

		public void UpdateAndSave()
		{
			long currentTime = DateTime.Now.ToTimestamp();
			// Example: a baseline of 100 and a current time of 160 add 60 and move the baseline to
			// 160.
			timeSpentInGame.Value += currentTime - lastSavedTime;
			lastSavedTime = currentTime;
		}

		public void ResetCounting()
		{
			lastSavedTime = DateTime.Now.ToTimestamp();
		}

		private void OnApplicationPause(bool focusLost)
		{
			if(focusLost) UpdateAndSave(); else ResetCounting();
		}
	}
}
