/*
 * Names the free letter button's click event free_letter_clicked; the letter button base logs it
 * with no ST3.
 */
using CalsaLio.LetterCollection.API.View.Buttons;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
	public class FreeLetterButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<FreeLetterButton>
	{
		#region OVERRIDE METHODS

		protected override string OnClickEventName
		{
			get { return "free_letter_clicked"; }
		}

		#endregion
	}
}
