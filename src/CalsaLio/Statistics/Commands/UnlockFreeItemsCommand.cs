/*
 * Asks the economy model to unlock its free items; the command holds no state.
 */
using CalsaLio.Economy;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
	public class UnlockFreeItemsCommand : HCommand
	{
		[Inject] private IEconomyModel economy;
		
		public override void Execute()
		{
			economy.UnlockFreeItems();
		}
	}
}
