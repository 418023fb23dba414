/*
 * Carries a soft currency amount together with its delta in one update.
 */
namespace CalsaLio.Economy.API
{
    public struct SoftCurrencyUpdateData
    {
        public int amount;
        public int delta;
    }
}
