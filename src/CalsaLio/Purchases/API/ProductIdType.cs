namespace CalsaLio.Purchases.API
{
    /// <summary>
    /// Kinds of product id the purchase model works with.
    /// </summary>
    public enum ProductIdType
    {
        Custom,
        RemoveAds,
        PaidItem,
        /// <summary>
        /// Products the game sells through HPurchases; only these raise its events.
        /// </summary>
        HBI
    }
}
