/*
 * Logs currency reward analytics for the bonus button, tagged gameplay and result. It logs
 * reward_shown when the view reports the currency shown and reward_clicked on each click. Both use
 * the model's amount to collect as the event value.
 */
using CalsaLio.API;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class CurrencyBonusAnalyticsMediator : HButtonMediator<CurrencyBonusButton>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	  analytics;
		[Inject]
		private AnalyticsEventFactory factory;
		[Inject]
		private ICurrencyBonusModel currencyBonusModel;

		#endregion

		#region STRANGE METHODS

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnCurrencyShow += OnShowButton;
		}

		/// <summary>
		/// The logged value is read from the model's AmountToCollect when the show event fires.
		/// </summary>
		private void OnShowButton( int currencyAmount )
		{
			analytics.LogEvent( factory.CreateEvent( "reward_shown" )
			                           .ST1( "gameplay" )
			                           .ST2( "result" )
			                           .Value( currencyBonusModel.AmountToCollect ),
			                    AnalyticsServiceType.Everything );
		}

		protected override void OnClick()
		{
			// The click uses the same value source as the show event.
			analytics.LogEvent( factory.CreateEvent( "reward_clicked" )
			                           .ST1( "gameplay" )
			                           .ST2( "result" )
			                           .Value( currencyBonusModel.AmountToCollect ),
			                    AnalyticsServiceType.Everything );
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnCurrencyShow -= OnShowButton;
		}

		#endregion
	}
}
