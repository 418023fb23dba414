/*
 * Logs the quit window's lifecycle: game_exit_displayed when the mediator registers, and
 * game_exit_no when it is removed, unless the application is quitting.
 */
using CalsaLio.API;
using CalsaLio.Quit;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Analytics.Mediators
{
	public class QuitWindowAnalyticsMediator : HMediator<QuitWindow>
	{
		#region INJECT

		[Inject]
		private IAnalyticsService	 analytics;
		[Inject]
		private AnalyticsEventFactory factory;

		#endregion
	  
		#region FIELDS

		/// <summary>
		/// Set by Unity's OnApplicationQuit message, so a removal during app shutdown is not logged
		/// as a no.
		/// </summary>
		private bool isQuitting;

		#endregion

		#region STRANGE METHODS

		public override void OnRegister()
		{
			analytics.LogEvent( factory.CreateEvent( "game_exit_displayed" ).ST1( "menu" ).ST2( "exit" ), AnalyticsServiceType.Everything );
		}

		public override void OnRemove()
		{
			if (!isQuitting)
			{
				analytics.LogEvent( factory.CreateEvent( "game_exit_no" ).ST1( "menu" ).ST2( "exit" ), AnalyticsServiceType.Everything );
			}
		}

		private void OnApplicationQuit()
		{
			isQuitting = true;
		}

		#endregion
	}
}
