/*
 * Base for letter quest buttons: on click it passes the subclass's event name and ST3 value to the
 * letter quest analytics model, which builds and logs the event.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Analytics.Mediators.Base;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
	public abstract class LetterButtonAnalyticsMediatorBase<T> : ButtonAnalyticsMediatorBase<T> where T : HButton
	{
		#region INJECT

		[Inject]
		protected LetterQuestAnalyticsModel lettersAnalytics;

		#endregion

		#region OVERRIDE METHODS

		/// <summary>
		/// Defaults to null, so a subclass that does not override it logs without an ST3.
		/// </summary>
		protected virtual string St3 { get { return null; } }

		protected override void OnClick()
		{
			lettersAnalytics.LogAnalytics( OnClickEventName, St3 );
		}

		#endregion

		#region ABSTRACT METHODS

		protected abstract string OnClickEventName { get; }

		#endregion
	}
}
