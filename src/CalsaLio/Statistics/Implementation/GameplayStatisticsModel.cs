using CalsaLio.Statistics.API;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Statistics.Implementation
{
	[UsedImplicitly]
	public class GameplayStatisticsModel : PropertiesStringHelper, IGameplayStatistics
	{
		public int SoftCurrency { get; private set; }
		public float LastGameStartTime { private get; set; }
		public float LastGameEndTime { private get; set; }

		/// <summary>
		/// Start 10 and end 70 give 60. With no end recorded, at time 40 it gives 30.
		/// </summary>
		public float LastGameDuration
		{
			get
			{
				//If end time is saved, return the difference, if not (that means that there's an ongoing gameplay) return the difference between current time and start time 
				return LastGameEndTime > 0 ? LastGameEndTime - LastGameStartTime : Time.unscaledTime - LastGameStartTime;
			}
		}

		public bool IsInGameplay { private get; set; }

		public void Reset()
		{
			SoftCurrency = 0;
			LastGameStartTime = Time.unscaledTime;
			// An end time of 0 marks the game as ongoing for LastGameDuration.
			LastGameEndTime = 0;
		}

		public void TryRecordGameplaySoftCurrency(int value)
		{
			//That's here to avoid counting the currency received outside gameplay
			if (IsInGameplay) SoftCurrency = value;
		}
	}
}
