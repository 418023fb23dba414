/*
 * Logs cross-promotion analytics for a promo button. The view's show and click events each send
 * one event carrying the promoted game's name. Both go through SendEvent, which tags them menu,
 * button and cross_promo and sets the value to 1.
 */
using CalsaLio.API;
using CalsaLio.GameplayUI.Content.CrossPromo.Implementation.View;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class CrossPromoAnalyticsMediator : HMediator<CrossPromoButton>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region OVERRIDE METHODS

		public override void OnRegister()
		{
			base.OnRegister();
			// Both handlers are removed in OnRemove, so a removed mediator stops logging.
			View.OnShow += OnGameShow;
			View.OnClick += OnGameClick;
		}

		public override void OnRemove()
		{
			base.OnRemove();
			View.OnShow -= OnGameShow;
			View.OnClick -= OnGameClick;
		}

		private void OnGameShow()
		{
			SendEvent( "cross_promo_shown", View.PromotedGameName );
		}

		private void OnGameClick()
		{
			SendEvent( "cross_promo_click", View.PromotedGameName );
		}

	    private void SendEvent( string eventName, string gameName )
		{
			// The game name is read from the view when the event fires, so it is the game being
			// promoted at that moment.
			analytics.LogEvent( factory.CreateEvent( eventName )
			                           .ST1( "menu" )
			                           .ST2( "button" )
			                           .ST3( "cross_promo" )
			                           .Value( 1 )
			                           .Parameter( "game_name", gameName ),
			                    AnalyticsServiceType.Everything );
		}

		#endregion
	}
}
