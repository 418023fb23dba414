/*
 * Base for button mediators that log analytics, giving subclasses the injected analytics service
 * and event factory.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators.Base
{
	public abstract class ButtonAnalyticsMediatorBase<T> : HButtonMediator<T> where T : HButton
	{
		#region INJECT

		[Inject]
		protected IAnalyticsService	 analytics;
		[Inject]
		protected AnalyticsEventFactory factory;

		#endregion
	}
}
