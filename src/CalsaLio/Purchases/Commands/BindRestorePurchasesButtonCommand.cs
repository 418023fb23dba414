/*
 * Registers RestorePurchasesButtonMediator as the mediator for RestorePurchasesButton views.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.RestorePurchases;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class BindRestorePurchasesButtonCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RestorePurchasesButton>().ToMediator<RestorePurchasesButtonMediator>();
        }
    }
}
