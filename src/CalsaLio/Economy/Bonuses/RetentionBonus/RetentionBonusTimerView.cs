using System;
using CalsaLio.Utils.UI;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
	/// <summary>
	/// Bottom-bar countdown to the next retention gift; hidden while there is nothing to wait for.
	/// </summary>
	public class RetentionBonusTimerView : View
	{
		[SerializeField] private TimerField timer;

		public void SetSecondsLeft(int seconds)
		{
			timer.gameObject.SetActive(seconds > 0);
			timer.SetTime(TimeSpan.FromSeconds(seconds));
		}
	}
}
