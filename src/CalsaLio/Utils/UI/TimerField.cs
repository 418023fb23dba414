/*
 * Shows a TimeSpan as two-digit hours, minutes and seconds.
 */
using System;

using CalsaLio.Strange;

using UnityEngine;

namespace CalsaLio.Utils.UI {
	public class TimerField : HText {
		public void SetTime(TimeSpan time) {
			// Total hours are used so spans past a day keep counting, e.g. 26h 5m 3s shows
			// 26:05:03.
			var hours = Mathf.FloorToInt((float) time.TotalHours);
			var text = $"{hours:00}:{time.Minutes:00}:{time.Seconds:00}";

			SetText(text);
		}
	}
}
