/*
 * Binds IBlockedItemsModel to one shared BlockedItemsModel instance that every context can see.
 */
using CalsaLio.Economy.BlockedItems.Api;
using CalsaLio.Economy.BlockedItems.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Economy.BlockedItems.ContextBinding
{
	public class BindBlockedItemsCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<IBlockedItemsModel>().To<BlockedItemsModel>().ToSingleton().CrossContext();
		}
	}
}
