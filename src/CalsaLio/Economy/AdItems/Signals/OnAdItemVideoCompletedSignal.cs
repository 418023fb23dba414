/*
 * Carries the CustomizationID whose ad video finished; AdItemsModel dispatches it only for
 * non-instant unlocks.
 */
using CalsaLio.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.AdItems.Signals
{
	public class OnAdItemVideoCompletedSignal : HSignal<CustomizationID>
	{
		// CONSTRUCTORS

		public OnAdItemVideoCompletedSignal() : base() { }
	}
}
