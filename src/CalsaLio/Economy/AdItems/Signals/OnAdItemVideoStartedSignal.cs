/*
 * Carries the CustomizationID whose ad video began; AdItemsModel dispatches it once TryShowAd
 * succeeds.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.AdItems.Signals
{
	public class OnAdItemVideoStartedSignal : HSignal<CustomizationID>
	{
		// CONSTRUCTORS

		public OnAdItemVideoStartedSignal() : base() { }
	}
}
