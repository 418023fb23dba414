/*
 * Logs redirect-button analytics tagged gameplay, result and more_ttg: a shown event on each
 * OnShow from the view, and a clicked event on each click.
 */
using CalsaLio.API;
using CalsaLio.GameplayUI.TopBar.TopMenu;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class MoreGamesButtonAnalyticsMediator : HButtonMediator<MoreGamesButton>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion

		#region STRANGE METHODS

		public override void OnRegister()
		{
			base.OnRegister();
			View.OnShow += OnShowButton;
			// A shown event is also logged at registration, so a button that is already visible is
			// counted, and each later OnShow logs again.
			OnShowButton();
		}

		private void OnShowButton()
		{
			SendEvent("redirect_button_shown");
		}

		protected override void OnClick()
		{
			SendEvent("redirect_button_clicked");
		}

		private void SendEvent(string eventName)
		{
			analytics.LogEvent( factory.CreateEvent( eventName )
			                           .ST1( "gameplay" )
			                           .ST2( "result" )
			                           .ST3( "more_ttg" ),
			                    AnalyticsServiceType.Everything );
		}

		public override void OnRemove()
		{
			View.OnShow -= OnShowButton;
			base.OnRemove();
		}

		#endregion
	}
}
