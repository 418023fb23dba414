/*
 * Logs the letters button's click and show events through the letter quest analytics model, both
 * with the current game state as ST3. The click goes through the base OnClick, and the show is
 * handled here.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.LetterCollection.API.View.Buttons;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.LetterQuest
{
	public class LettersButtonAnalyticsMediator : LetterButtonAnalyticsMediatorBase<LettersButton>
	{
		#region INJECT

		[Inject]
		private GameStateAnalyticsModel gameStateAnalytics;

		#endregion

		#region OVERRIDE METHODS

		protected override string OnClickEventName
		{
			get { return "letters_button_clicked"; }
		}

		protected override string St3
		{
			get { return gameStateAnalytics.State; }
		}

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnShow += OnButtonShown;
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnShow -= OnButtonShown;
		}

		private void OnButtonShown()
		{
			// The show event skips the base click path but uses the same model and the same ST3
			// source.
			lettersAnalytics.LogAnalytics( "letters_button_show", gameStateAnalytics.State );
		}

		#endregion
	}
}
