/*
 * Registers PaidItemsModel as the single shared IPaidItemsModel, bound cross-context so other
 * contexts get the same instance.
 */
using CalsaLio.Economy.PaidItems.API;
using CalsaLio.Economy.PaidItems.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Economy.PaidItems.ContextBinding
{
	public class BindPaidItemsCommand : HBindCommand
	{
		public override void Execute()
		{
			injectionBinder.Bind<IPaidItemsModel>().To<PaidItemsModel>().ToSingleton().CrossContext();
		}
	}
}
