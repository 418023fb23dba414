using CalsaLio.Analytics.Models;
using CalsaLio.LetterCollection.API;
using CalsaLio.LetterCollection.API.View;
using CalsaLio.Analytics.Mediators.Base;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
	/// <summary>
	/// Logs the letters window closing; the event name depends on the window state.
	/// </summary>
	public class LettersWindowAnalyticsMediator : WindowAnalyticsMediatorBase<LettersWindow>
	{
		#region INJECT

		[Inject]
		private LetterQuestAnalyticsModel lettersAnalyticsModel;

		#endregion

		#region OVERRIDE METHODS

		protected override void LogCloseEvent()
		{
			// The letters state counts as a screen close; every other state counts as a
			// timer close.
			var eventName = View.State == LettersWindowState.Letters
								? "letters_screen_closed"
								: "letters_timer_closed";

			lettersAnalyticsModel.LogAnalytics( eventName, null );
		}

		#endregion
	}
}
