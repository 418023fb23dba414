/*
 * Starts the injected purchases model by calling its Init when the command executes.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class InitPurchasesCommand : HCommand
    {
        [Inject]
        private IPurchasesModel purchasesModel;

        public override void Execute()
        {
            purchasesModel.Init();
        }
    }
}
