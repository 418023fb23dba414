/*
 * The four purchase states; AvailableToPurchase is zero and therefore the default.
 */
namespace CalsaLio.Purchases.API
{
    public enum PurchaseState
    {
        AvailableToPurchase,
        NotAvailableToPurchase,
        NotEnabled,
        Purchased
    }
}
