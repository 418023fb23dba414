/*
 * Currency bonus with a readiness flag, configured and collectible amounts, and signals for
 * collection and status changes; it is driven by Init, RefreshStatus and Collect.
 */
namespace CalsaLio.Economy.Bonuses.Currency
{
    public interface ICurrencyBonusModel
    {
        CollectCurrencyBonusSignal OnCollect { get; }
        OnCurrencyBonusStatusSignal OnStatusChanged { get; }
        
        bool IsReady { get; }
        
        int ConfigAmount { get; }
        int AmountToCollect { get; }

        void Init();

        void RefreshStatus();

        void Collect();
    }
}
