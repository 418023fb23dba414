/*
 * Names the speed-up button's click event letters_speedup_clicked; the letter button base logs it
 * with no ST3.
 */
using CalsaLio.LetterCollection.API.View.Buttons;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
	public class SpeedUpButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<SpeedItUpButton>
	{
		#region OVERRIDE METHODS

		protected override string OnClickEventName { get { return "letters_speedup_clicked"; } }

		#endregion
	}
}
