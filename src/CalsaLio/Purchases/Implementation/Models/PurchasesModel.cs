/*
 * Wraps Unity IAP behind IPurchasesModel. Init reads the ProductsConfig from the injected config
 * service, registers each configured product with a ConfigurationBuilder and starts
 * UnityPurchasing with this object as the store listener. The store later calls OnInitialized,
 * which keeps the controller and extension provider and caches the loaded product array that every
 * availability, price and purchase lookup searches. BuyProduct records the product in
 * sessionProducts before starting the store purchase. ProcessPurchase then validates the receipt
 * and dispatches either a success signal, for a buy started this session, or a platform restore
 * signal. RestorePurchases drives the Apple restore flow, and cancellations and failures go out
 * through their own signals.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using IAPSecurityException = UnityEngine.Purchasing.Security.IAPSecurityException;

namespace CalsaLio.Purchases.Implementation.Models
{
	[UsedImplicitly]
	public class PurchasesModel : IPurchasesModel, IStoreListener
	{
#pragma warning disable 649
		[Inject] private IConfigService config; 
		
		[Inject] private OnPurchaseSuccessSignal onPurchaseSuccess;
		[Inject] private OnPurchaseFailureSignal onPurchaseFailure;
		[Inject] private OnPurchaseCancelSignal onPurchaseCancel;
		
		[Inject] private OnPurchaseInitSignal onPurchaseInit;
		[Inject] private OnPurchaseRestorationInitSignal onPurchaseRestorationInit;

		[Inject] private OnGPPurchaseRestoreSignal onPurchaseRestore;

		[Inject] private CalsaLio.Purchases.Implementation.Signals.IOS.OnIOSRestoreCompleteSignal iosRestoreComplete;
		[Inject] private CalsaLio.Purchases.Implementation.Signals.IOS.OnIOSRestoreFailureSignal iosRestoreFailure;
#pragma warning restore 649
	 
		/// <summary>
		/// Static, so IsInitialized is shared by every instance of this class: once any instance
		/// has received OnInitialized, Init on any other instance returns early.
		/// </summary>
		private static IStoreController storeController;
		private static IExtensionProvider storeExtensionProvider;

		/// <summary>
		/// Products whose purchase BuyProduct started in this session. ProcessPurchase matches
		/// incoming transactions against them to tell a fresh purchase from a restored one, and
		/// removes the match it finds.
		/// </summary>
		private readonly List<Product> sessionProducts = new List<Product>();
		/// <summary>
		/// Set only in OnInitialized. Until then TryGetProduct returns null for every id, so
		/// IsProductAvailable is false and BuyProduct refuses.
		/// </summary>
		private Product[] loadedProducts;

		public bool IsInitialized => storeController != null && storeExtensionProvider != null;

		public event UnityAction OnPurchasesInitialized;

		/// <summary>
		/// Filled by Init. Before Init runs, both GetProductInfo overloads return null, and so do
		/// the public calls that go through them.
		/// </summary>
		private ProductsConfig productsConfig;
		
		/// <summary>
		/// Completion is asynchronous: this method only starts initialization, and the result
		/// arrives through OnInitialized or OnInitializeFailed on this same object.
		/// </summary>
		public void Init()
		{
			if (IsInitialized)
			{
				return;
			}

			IPurchasingModule module = null;
		 
			Debug.Log("[PurchasesModel] Initializing...");
		
			module = StandardPurchasingModule.Instance();

			ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);

			productsConfig = config.GetConfig<ProductsConfig>();

			// With no config or no product list, initialization still runs with nothing
			// registered, so no products load.
			if (productsConfig != null && productsConfig.products != null)
			{
				AddProductsToBuilder(productsConfig.products, builder);
			}

			Debug.Log("[PurchasesModel] Unity purchasing builder initializing...");
			UnityPurchasing.Initialize(this, builder);
		}

		public void BuyProduct(ProductIdType productIdType)
		{
			BuyProduct(GetProductInfo(productIdType));
		}

		public void BuyProduct(string productId)
		{
			BuyProduct(GetProductInfo(productId));
		}

		/// <summary>
		/// Both public overloads resolve the id through the config first. A null ProductInfo means
		/// the id or enum is not in the ProductsConfig, or the config has not been loaded yet.
		/// </summary>
		private void BuyProduct(ProductInfo productInfo)
		{
			if (productInfo == null)
			{
				Debug.LogWarning("[PurchasesModel] BuyProduct FAIL. ProductInfo is null");
				return;
			}
		 
			if (!IsInitialized)
			{
				Debug.LogWarning("[PurchasesModel] BuyProduct FAIL. Not initialized.");
				return;
			}
			
			Product product = TryGetProduct(productInfo);

			if (product != null && product.availableToPurchase)
			{
				// Recorded before InitiatePurchase so that ProcessPurchase can find this product
				// when the store answers. The init signal also goes out before the store is asked.
				sessionProducts.Add(product);
				onPurchaseInit.Dispatch(productInfo);
				storeController.InitiatePurchase(product);
			}
			else
			{
				Debug.LogWarningFormat("[PurchasesModel] BuyProduct: FAIL. Not purchasing product, either is not found or is not available for purchase. Product: {0} {1}", productInfo.idType, productInfo.ProductId);
			}
		}

		public bool IsProductAvailable(ProductIdType productIdType)
		{
			return IsProductAvailable(GetProductInfo(productIdType));
		}

		public bool IsProductAvailable(string productId)
		{
			return IsProductAvailable(GetProductInfo(productId));
		}

		/// <summary>
		/// A null productInfo makes TryGetProduct return null, so this returns false.
		/// </summary>
		private bool IsProductAvailable(ProductInfo productInfo)
		{
			Product product = TryGetProduct(productInfo);
			return (product != null) && product.availableToPurchase;
		}

		public string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat)
		{
			return GetLocalizedPrice(GetProductInfo(productIdType), isoFormat);
		}

		public string GetLocalizedPrice(string productId, bool isoFormat)
		{
			return GetLocalizedPrice(GetProductInfo(productId), isoFormat);
		}

		/// <summary>
		/// Store metadata is used when the product is loaded and purchasable. In ISO form the
		/// number and currency code are joined with no space, so 1.99 and EUR give "1.99EUR".
		/// Otherwise the configured price is shown as dollars: PriceCents 199 gives PriceDollars
		/// 1.99, which becomes "$1.99" or "1.99USD".
		/// </summary>
		private string GetLocalizedPrice(ProductInfo productInfo, bool isoFormat)
		{
			if (IsProductAvailable(productInfo))
			{
				Product product = TryGetProduct(productInfo);
				string price = isoFormat ? product.metadata.localizedPrice + product.metadata.isoCurrencyCode : product.metadata.localizedPriceString;
				return price;
			}

			// An id missing from the config, or a config not loaded yet, has no price to show.
			if (productInfo == null)
			{
				return string.Empty;
			}

			string price_ = isoFormat ? productInfo.PriceDollars + "USD" : "$" + productInfo.PriceDollars;
			return price_;
		}

		/// <summary>
		/// Only the iPhone and macOS players run a restore. The Android branch only logs, and any
		/// other platform logs a failure.
		/// </summary>
		public void RestorePurchases()
		{
			if (!IsInitialized)
			{
				Debug.LogWarning("[PurchasesModel] RestorePurchases FAIL. Not initialized.");
				return;
			}

			
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
			{
				Debug.Log("[PurchasesModel] RestorePurchases started ...");
				// Dispatched before asking Apple. Restored products then arrive one by one through
				// ProcessPurchase, not through AppleRestoreCallback.
				onPurchaseRestorationInit.Dispatch();
				
				// Fetch the Apple store-specific subsystem.
				IAppleExtensions apple = storeExtensionProvider.GetExtension<IAppleExtensions>();

				// Begin the asynchronous process of restoring purchases. Expect a confirmation response in the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
				apple.RestoreTransactions(AppleRestoreCallback);
				
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				Debug.LogWarning("[PurchasesModel] RestorePurchases triggered on Android. This in unexpected behaviour since Android platform restores it automatically.");
			}
			else
			{
				Debug.LogWarningFormat("[PurchasesModel] RestorePurchases FAIL. Not supported on this platform. Current = {0}", Application.platform);
			}
		}

		#region Implementation of IStoreListener

		/// <summary>
		/// Called by Unity IAP once Init's request succeeds. It keeps the controller and
		/// extensions, logs every loaded product, and caches the full product array for later
		/// lookups.
		/// </summary>
		void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			Debug.Log("[PurchasesModel] OnInitialized: PASS");
			
			storeController = controller;
			storeExtensionProvider = extensions;


			string productsString = string.Empty;

			foreach (Product product in storeController.products.all)
			{
				productsString += "id: " + product.definition.id
				                  + ", storeId: " + product.definition.storeSpecificId
				                  + ", isAvailableToPurchase: " + product.availableToPurchase
				                  + "\n";
			}

			loadedProducts = storeController.products.all;

			Debug.Log("[PurchasesModel] products received: \n" + productsString);
			// Raised after loadedProducts is set, so listeners can query availability and prices
			// straight away.
			OnPurchasesInitialized.Dispatch();

		}


		/// <summary>
		/// Only logs. IsInitialized stays false, so BuyProduct and RestorePurchases keep refusing,
		/// and Init would try again if called.
		/// </summary>
		void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
		{
			Debug.Log("[PurchasesModel] OnInitializeFailed InitializationFailureReason:" + error);

		}

		/// <summary>
		/// In the editor the receipt is not checked and every purchase counts as valid. On a
		/// device, a purchase is valid only if some parsed receipt has a productID equal to the
		/// product's store-specific id, and any exception marks it invalid. Every path returns
		/// Complete, so the store treats the transaction as finished even when no signal was
		/// dispatched.
		/// </summary>
		PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs args)
		{
			bool validPurchase = true;

			if (!Application.isEditor)
			{
				try
				{
					Debug.LogFormat("[PurchasesModel] Process Purchase");
					var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),
						Application.identifier);
					var result = validator.Validate(args.purchasedProduct.receipt);
				

					// storeSpecificId is the id AddProductsToBuilder registered, which is ShopId
					// on Android and iOS.
					validPurchase = System.Array.Exists(result, receipt => receipt.productID.Equals(args.purchasedProduct.definition.storeSpecificId));
					
					if (!validPurchase)
					{
						Debug.LogFormat("[PurchasesModel] Validation failed, can't find such product in the receipt \n Purchased productId: {0}, transactionId: {1}",args.purchasedProduct.definition.id, args.purchasedProduct.transactionID);
						
						foreach (IPurchaseReceipt receipt in result)
						{
							Debug.LogFormat("Receipt productId: {0}, transactionId: {1}", receipt.productID, receipt.transactionID);
						}
					}
				}
				catch (IAPSecurityException ex)
				{
					Debug.Log("[PurchasesModel] Invalid receipt, not unlocking content");
					validPurchase = false;
					Debug.LogError(ex);
				}
				catch (System.Exception ex)
				{
					Debug.Log("[PurchasesModel] Receipt could not be validated, not unlocking content");
					validPurchase = false;
					Debug.LogError(ex);
				}
			}

			if (validPurchase)
			{
			 
				// definition.id is the ProductInfo.ProductId that AddProductsToBuilder registered.
				// A purchased product missing from the config dispatches no signal at all.
				ProductInfo productInfo = GetProductInfo(args.purchasedProduct.definition.id);

				if (productInfo != null)
				{
					Debug.LogFormat("[PurchasesModel] Purchase validated. Product id: {0} Transaction id: {1}", args.purchasedProduct.definition.id, args.purchasedProduct.transactionID);
					
					// This relies on the stored Product having the same transactionID as the one
					// passed in; a match means the buy was started in this session. A cancelled buy
					// left in the list has no transaction id and matches nothing.
					var alreadyBought = sessionProducts.FirstOrDefault(p =>  p!= null && p.transactionID == args.purchasedProduct.transactionID);

					if (alreadyBought != null)
					{
						sessionProducts.Remove(alreadyBought);
						onPurchaseSuccess.Dispatch(productInfo);
					}
					// Restored
					else
					{
						// A valid purchase not started this session is reported as a restore only
						// on Android and iPhone. On any other platform it dispatches nothing.
						if (Application.platform == RuntimePlatform.Android)
						{
							onPurchaseRestore.Dispatch(productInfo);
						}
						else if (Application.platform == RuntimePlatform.IPhonePlayer)
						{
							iosRestoreComplete.Dispatch(productInfo);
						}

					}
				}
			}
			
			return PurchaseProcessingResult.Complete;
		}

		/// <summary>
		/// productInfo is null when the product id is not in the config, and it is dispatched as
		/// is. A user cancellation gets its own signal, while every other reason goes out as its
		/// enum name.
		/// </summary>
		void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			Debug.LogFormat("[PurchasesModel] OnPurchaseFailed: {1}. Product Id: {0}", product.definition.id, failureReason);
			ProductInfo productInfo = GetProductInfo(product.definition.id);


			if (failureReason == PurchaseFailureReason.UserCancelled)
			{
				onPurchaseCancel.Dispatch(productInfo);
			}
			else
			{
				onPurchaseFailure.Dispatch(productInfo, failureReason.ToString());
			}
		}

		#endregion
	 
		/// <summary>
		/// Looks up a product by definition.id against ProductId. It returns null when nothing has
		/// loaded yet, when the info is null, or when no loaded product has that id.
		/// </summary>
		private Product TryGetProduct(ProductInfo productInfo)
		{
			if(loadedProducts == null || loadedProducts.Length == 0)
			{
				Debug.LogWarning("[PurchasesModel] There are no loaded products available");
				return null;
			}
			
			if (productInfo == null)
			{
				Debug.LogWarning("[PurchasesModel] Could not find product info with id or enum specified. Check your ProductsConfigs.");
				return null;
			}

			var product = loadedProducts.FirstOrDefault(p => p.definition.id == productInfo.ProductId);

			return product;
		}
	 
		/// <summary>
		/// A false result dispatches the failure signal. A true result only logs, because restored
		/// items come through ProcessPurchase.
		/// </summary>
		private void AppleRestoreCallback(bool result)
		{
			if(!result)
			{
				iosRestoreFailure.Dispatch();
			}
			
			Debug.LogFormat("[PurchasesModel] RestorePurchases continuing:  {0}. If no further messages, no purchases available to restore.", result);
		}

		/// <summary>
		/// On Android and iOS each product is registered with its ShopId as the id for that store.
		/// ShopId falls back to productId when the platform id is empty, and to the idType name
		/// when productId is empty too.
		/// </summary>
		private void AddProductsToBuilder(IEnumerable<ProductInfo> products, ConfigurationBuilder builder)
		{
			string storeName = GetStoreName();
			
			foreach (ProductInfo productInfo in products)
			{
				IDs ids = storeName.IsNotEmpty() ? new IDs{{productInfo.ShopId, storeName}} : null;
				builder.AddProduct(productInfo.ProductId, productInfo.type.GetPurchasingType(), ids);
			}
		}

		private ProductInfo GetProductInfo(ProductIdType productIdType)
		{
			return productsConfig != null ? productsConfig.GetProductInfo(productIdType) : null;
		}
		
		private ProductInfo GetProductInfo(string productId)
		{
			return productsConfig != null ? productsConfig.GetProductInfo(productId) : null;
		}
		
		/// <summary>
		/// The returned names are the Unity IAP store names that AddProductsToBuilder pairs with
		/// each ShopId.
		/// </summary>
		private string GetStoreName()
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				return "GooglePlay";
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				return "AppleAppStore";
			}

			return null;
		}
	}
}
