namespace CalsaLio.Purchases.API
{
    public enum IAPProductType
    {
        /// <summary>
        /// Purchases of this type can be completed multiple times.
        /// </summary>
        Consumable, 

        /// <summary>
        /// Purchased only once.
        /// </summary>
        NonConsumable,

        /// <summary>
        /// Purchases of this type are restricted to subscriptions.
        /// </summary>
        Subscription,
    }
}
