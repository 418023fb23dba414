/*
 * Button view that BindRestorePurchasesButtonCommand pairs with RestorePurchasesButtonMediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.API
{
    public class RestorePurchasesButton : HButton
    {
    }
}
