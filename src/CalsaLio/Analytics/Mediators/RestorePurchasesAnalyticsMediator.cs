/*
 * Turns a restore-purchases click into one of two signals. It picks the after-restore signal once
 * the restore analytics model reports that a purchase was restored, and the plain restore signal
 * otherwise. This mediator logs no event itself.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
	public class RestorePurchasesAnalyticsMediator : HButtonMediator<RestorePurchasesButton>
	{
		#region INJECT

		[Inject]
		private OnRestoreClickSignal				restoreClicked;
		[Inject]
		private OnRestoreClickAfterRestoreSignal	restoreClickedAfterRestore;
		[Inject]
		private IOSRestoreAnalyticsModel			restoreAnalyticsModel;

		#endregion

		#region STRANGE METHODS

		protected override void OnClick()
		{
			if (restoreAnalyticsModel.IsPurchaseRestored)
			{
				restoreClickedAfterRestore.Dispatch();
			}
			else
			{
				restoreClicked.Dispatch();
			}
		}

		#endregion
	}
}
