/*
 * In-app purchase contract with Init, an initialized event and flag, and methods that take either
 * a product type or a string ID. These methods buy a product, check its availability and fetch its
 * localized price, optionally in ISO format. RestorePurchases restores earlier purchases.
 */
using UnityEngine.Events;

namespace CalsaLio.Purchases.API
{
    public interface IPurchasesModel
    {
        event UnityAction OnPurchasesInitialized;

        bool IsInitialized { get; }

        void Init();

        void BuyProduct(ProductIdType productIdType);

        void BuyProduct(string productId);

        bool IsProductAvailable(ProductIdType productIdType);

        bool IsProductAvailable(string productId);

        string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat);

        string GetLocalizedPrice(string productId, bool isoFormat);

        void RestorePurchases();
    }
}
