/*
 * Binds IAdItemsModel to a single AdItemsModel instance marked cross-context, so every context
 * injects that same object.
 */
using CalsaLio.Economy.AdItems.API;
using CalsaLio.Economy.AdItems.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Economy.AdItems.ContextBinding
{
    public class BindAdItemsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder
                    .Bind<IAdItemsModel>()
                    .To<AdItemsModel>()
                    .ToSingleton()
                    .CrossContext();
        }
    }
}
